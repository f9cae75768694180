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

namespace TorviMexErrorReporting
{
    /// <summary>
    /// Interaction logic for ErrorView.xaml
    /// </summary>
    public partial class ErrorView : Window
    {
        public ErrorView()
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
        /// Builds the report from whichever parts are non-null, in a fixed order, then treats the
        /// text after the last "::" of data as the Base64 payload. Example: data "CUSTOM::eyJ..."
        /// yields payload "eyJ..." and prefix "CUSTOM".
        /// </summary>
        public void SetErrorData(string data, string StackTrace, System.Exception InnerException, IDictionary Data, string HelpLinkInnerException, MethodBase TargetSite)
        {
            Debug.WriteLine("Error received...");
            List<String> errors = new List<String>();

            if (InnerException != null)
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
                // Every key must be a string; a non-string key throws InvalidCastException from
                // the foreach.
                foreach (string key in Data.Keys)
                {
                    strData += key + ": " + Data[key] + "\n";
                }


                var FullData = "*** Data: \n" + strData;
                errors.Add(FullData);
            }

            if (HelpLinkInnerException != null)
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
            var base64EncodedString = report.Split("::")[report.Split("::").Length - 1];

            // Debug
            Debug.WriteLine("SHUT YOUR FUCKING MOUTH!!!!!!!!!!!!!!!!" + errorData.Split("::")[0]);
            // Reports starting with "CUSTOM" leave PrintErrorSimple unchanged; every other report
            // shows everything before the first "::".
            if(!report.StartsWith("CUSTOM"))
                PrintErrorSimple.Text = report.Split("::")[0];

            // get the Base64 data
            var jsonData = FromBase64JsonString(base64EncodedString);

            // Decoding failed and the user has already been told, so no title, details or upload
            // follow.
            if (jsonData == null)
                return;

            Debug.WriteLine("json data: " + jsonData);

            // The casts assume the payload's top level is a JSON object; a top-level array or
            // value throws here.
            var errorCode = ((JObject)jsonData)["errorCode"];
            var code = ((JObject)jsonData)["section1"];
            var subcode = ((JObject)jsonData)["section2"];


            Debug.WriteLine("errorCode: " + errorCode);

            // display title
            PrintErrorTitle.Text = errorCode + " Error Found - " + code + " - " + subcode;

            // A payload with no "error" key makes the indexer return null, and ToString then
            // throws before anything is sent.
            PrintErrorData.Text = ((JObject)jsonData)["error"].ToString();


            // Not awaited, so the window stays responsive and any network failure goes unobserved.
            SendData(((JObject)jsonData));
        }

       
        /// <summary>
        /// Returns a JToken on success or null on failure. Bad Base64 or bad JSON both end up in
        /// the catch below.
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
            catch (Exception e)
            {

                Debug.WriteLine("Decoding error, could not recover: " + base64EncodedString);
                MessageBox.Show("Could not load the error file");
                return null;
            }
        }

        /// <summary>
        /// A JToken input must really be a JObject or the cast throws; anything else is
        /// round-tripped through JSON first. Adding a name that already exists throws.
        /// </summary>
        public object AddProperty(object obj, string propertyName, object value)
        {
            JObject jo = null;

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

            jo.Add(propertyName, jt);

            return jo;
        }

        /// <summary>
        /// Posts the decoded payload unchanged as UTF-8 JSON and logs the response body whatever
        /// its status.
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
