using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TorviMexErrorReporting.Properties;
using Microsoft.Win32;
using System.Security.Cryptography;

using Newtonsoft.Json.Linq;
using System.Text.Json;

namespace TorviMexErrorReporting
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        public void Init(object sender, RoutedEventArgs e)
        {
            // set them back
            Top = 50;
            Left = 50;
        }

        /// <summary>
        /// Uses the same steps as ErrorView: sections are added in a fixed order, the payload is
        /// whatever follows the last "::" of data, and the text before its first "::" is the summary.
        /// </summary>
        public void SetErrorData(string data, string StackTrace, System.Exception InnerException, IDictionary Data, string HelpLinkInnerException, MethodBase TargetSite)
        {
            Debug.WriteLine("Error received...");
            List<String> errors = new List<String>();

            if(InnerException != null)
            {
                var IEX = "*** InnerException: " + InnerException.Message;
                errors.Add(IEX);

            }
            
            if (data != null)
            {
                var dataText = "*** Data: \n" + data;
                errors.Add(dataText);
            }
            
            if (StackTrace != null)
            {
                var STrace = "*** StackTrace: \n" + StackTrace;
                errors.Add(STrace);
            }

            if (Data != null)
            {
                var strData = "";
                // The cast to string in the foreach throws if any key of the dictionary is not a
                // string.
                foreach (string key in Data.Keys)
                {
                    strData += key + ": " + Data[key] + "\n";
                }
                
                
                var FullData = "*** Data: \n" + strData;
                errors.Add(FullData);
            }

            if(HelpLinkInnerException != null)
            {
                var IEXL = "*** InnerException Link: " + HelpLinkInnerException;
                errors.Add(IEXL);
            }

            if (TargetSite != null)
            {
                var TTS = "*** Target Site: " + TargetSite;
                errors.Add(TTS);
            }

            // format them
            var errorData = string.Join("\r\n", errors).Trim();
            // the summary and the payload are in the data alone (else the joined text), whatever sections follow it
            var report = string.IsNullOrEmpty(data) ? errorData : data;

            // get the code
            var base64EncodedString = report.Split("::")[report.Split("::").Length-1];

            // Debug
            Debug.WriteLine("SHUT YOUR FUCKING MOUTH!!!!!!!!!!!!!!!!" + errorData.Split("::")[0]);
            // "CUSTOM" reports keep the current PrintErrorSimple text. Example: "E1::abc" shows
            // "E1", while "CUSTOM::abc" shows nothing new.
            if(!report.StartsWith("CUSTOM"))
                PrintErrorSimple.Text = report.Split("::")[0];

            // get the Base64 data
            var jsonData = FromBase64JsonString(base64EncodedString);

            // A decode failure has already shown a message box, so nothing is displayed or posted.
            if (jsonData == null)
                return;

            Debug.WriteLine("json data: "+jsonData);

            // The casts require a top-level JSON object; missing keys give null, which prints as
            // an empty string in the title.
            var errorCode = ((JObject)jsonData)["errorCode"];
            var code = ((JObject)jsonData)["section1"];
            var subcode = ((JObject)jsonData)["section2"];


            Debug.WriteLine("errorCode: " + errorCode);

            // display title
            PrintErrorTitle.Text = errorCode + " Error Found - " + code + " - " + subcode;

            // A missing "error" key throws NullReferenceException and skips the upload.
            PrintErrorData.Text = ((JObject)jsonData)["error"].ToString();


            // Fire-and-forget: nothing waits for the post, and its exceptions are never observed.
            SendData(((JObject)jsonData));
        }

        /// <summary>
        /// Returns null, after showing a message box, when the Base64 or the JSON is invalid;
        /// otherwise returns the parsed JToken.
        /// </summary>
        public object FromBase64JsonString(string base64EncodedString)      
        {
            string jsonString = ""; // json string data

            try
            {

                // automatically uses formatting to decode base64
                byte[] bytes = Convert.FromBase64String(base64EncodedString);
                jsonString = System.Text.Encoding.UTF8.GetString(bytes);

                // try to parse JSON using serializer
                return Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(jsonString);

            } 
            catch(Exception e)
            {

                Debug.WriteLine("Decoding error, could not recover: " + base64EncodedString);
                MessageBox.Show("Could not load the error file");
                return null;
            }
        }

        public object AddProperty(object obj, string propertyName, object value)
        {
            JObject jo = null;

            // Only JObject tokens survive the cast; other objects are serialized and reparsed, so
            // the input must serialize to a JSON object.
            if (obj is JToken)
            {
                jo = (JObject)obj; //Deserialized using JToken, cast it as JObject
            }
            else
            {
                string s = String.Empty;

                s = Newtonsoft.Json.JsonConvert.SerializeObject(obj); //Deserialized using JIL and company
                jo = JObject.Parse(s);
            }

            JToken jt = JToken.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(value)); //Assumes value serializable, but can be tweeked to fit needs

            // JObject.Add throws when propertyName is already present.
            jo.Add(propertyName, jt);

            return jo;
        }

        /// <summary>
        /// Each call creates and disposes its own HttpClient; a non-success status is only logged,
        /// never raised.
        /// </summary>
        async private Task SendData(JObject data)
        {
            using (var client = new HttpClient())
            {
                string url = Settings.Default.ErrorReportUrl;

                var response = await client.PostAsync(url, new StringContent(
                    // convert JSON object to string
                    Newtonsoft.Json.JsonConvert.SerializeObject(data),
                    Encoding.UTF8,
                    "application/json"
                ));

                var result = await response.Content.ReadAsStringAsync();
                Debug.WriteLine("Result was: " + result);
            }
        }
    }
}
