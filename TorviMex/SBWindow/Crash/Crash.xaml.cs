/*
 * Crash reporting: exception details are packed into one Base64 payload and passed to the external
 * TorviMexErrorReporting.exe as a single command-line argument. The usual entry point is
 * CrashReport.Crash, which builds the report from the exception, starts the reporter on a thread,
 * waits for the start to finish and, only when asked, shuts the application down. The Crash window
 * also launches the reporter from SetErrorData and shows the message, and its buttons close the
 * app, restart it or only mark the report as sent. The reporter's path comes from a reporter
 * process that is already running if one exists, and otherwise from the install manager.
 */
using Newtonsoft.Json;
using TorviMex.Config;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;
using Application = System.Windows.Application;

namespace TorviMex.SBWindow.Crash
{
    /// <summary>
    /// Logika interakcji dla klasy Crash.xaml
    /// </summary>
    public partial class Crash : Window
    {
        public string Data { get; set; }
        public string StackTrace { get; set; }
        public Exception? InnerException { get; set; }
        public IDictionary? DataDictionary { get; set; }
        public string HelpLink { get; set; }
        public MethodBase? TargetSite { get; set; }
        public Crash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The reporter is launched before the message is shown. If resolving the reporter path
        /// throws, the text is never set.
        /// </summary>
        public void SetErrorData(string data, string StackTrace, Exception? InnerException, IDictionary? Data, string HelpLinkInnerException, MethodBase? TargetSite)
        {
            this.Data = data;
            this.StackTrace = StackTrace;
            this.InnerException = InnerException;
            this.DataDictionary = Data;
            this.HelpLink = HelpLinkInnerException;
            this.TargetSite = TargetSite;
            RunCrashEroorReporting(data, StackTrace, InnerException, Data, HelpLinkInnerException, TargetSite);

            viewErrorName.Text = data.ToString();
        }

        private void Not_Send(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The Windows Forms restart starts a new instance of the executable, and the WPF Shutdown
        /// then ends this one.
        /// </summary>
        private void Restart(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Application.Restart();
            Application.Current.Shutdown();

        }

        /// <summary>
        /// Only changes how the button looks and disables it so it cannot be pressed twice. The
        /// report already went to the reporter in SetErrorData.
        /// </summary>
        private void Send(object sender, RoutedEventArgs e)
        {
            SendButton.Opacity = 0.75;
            SendButton.IsEnabled = false;
            SendButton.Content = "Telemetria Wysłana";
        }



        /// <summary>
        /// Unlike CrashReport's version, the thread is not joined, so the window comes back before
        /// the reporter has started. The payload is built with a null user agent, which becomes "".
        /// </summary>
        public void RunCrashEroorReporting(string data, string StackTrace, Exception? InnerException, IDictionary? Data, string HelpLinkInnerException, MethodBase? TargetSite)
        {
            this.Data = data;
            this.StackTrace = StackTrace;
            this.HelpLink = HelpLinkInnerException;
            string appName = CrashReport.GetCrashRepoertPathOrDefault();
            string arguments = new CrashReport { Data = data, StackTrace = StackTrace, InnerException = InnerException, DataDictionary = Data, HelpLink = HelpLinkInnerException, TargetSite = TargetSite?.ToString() }.ToBase64JsonString(null);

            Thread thread = new Thread(() =>
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = appName;
                // ArgumentList passes the payload as one argument, and .NET does any quoting it
                // needs.
                startInfo.ArgumentList.Add(arguments);

                Process exProcess = new Process();
                exProcess.StartInfo = startInfo;
                exProcess.Start();
            });
            thread.Start();
        }



        /// <summary>
        /// Wraps the Base64 JSON between two copies of the same four random letters from A to Z,
        /// because Next's upper bound of 91 is exclusive. An example result is
        /// "QWER&lt;base64&gt;QWER".
        /// </summary>
        public String ToBase64JsonString()
        {
            string jsonString = JsonConvert.SerializeObject(this);
            string base64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));
            Random random = new Random();

            string str = "";
            char[] buduj = new char[4];
            for (int i = 0; i < 4; i++)
            {
                buduj[i] = (char)random.Next(65, 91);
            }
            str = new string(buduj);


            return str+base64String+str;
        }
    }


    class CrashReport
    {
        public string Data { get; set; }
        public string StackTrace { get; set; }
        public Exception? InnerException { get; set; }
        public IDictionary? DataDictionary { get; set; }
        public string HelpLink { get; set; }
        // the method's text: a MethodBase does not serialize (its Module refers back to itself)
        public string TargetSite { get; set; }

        public void RunCrashEroorReporting(string data, string StackTrace, Exception? InnerException, IDictionary? Data, string HelpLinkInnerException, MethodBase? TargetSite,string UserAgent)
        {
            this.Data = data;
            this.StackTrace = StackTrace;
            this.InnerException = InnerException;
            this.DataDictionary = Data;
            this.HelpLink = HelpLinkInnerException;
            this.TargetSite = TargetSite?.ToString();
            string appName = GetCrashRepoertPathOrDefault();
            string arguments = this.ToBase64JsonString(UserAgent);

            Thread thread = new Thread(() =>
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = appName;
                startInfo.ArgumentList.Add(arguments);

                Process exProcess = new Process();
                exProcess.StartInfo = startInfo;
                exProcess.Start();
            });
            thread.Start();
            // after an unhandled exception the process ends when Crash returns
            thread.Join();
        }



        /// <summary>
        /// The report's own JSON is stored as a string under "data", so it is encoded twice. It
        /// sits inside an outer object with configuration fields and the keys the reporter reads.
        /// The result is the plain message, then "::", then the Base64 of the outer JSON, for
        /// example "Boom::&lt;base64&gt;".
        /// </summary>
        public String ToBase64JsonString(string UserAgent)
        {
            
            string jsonString = JsonConvert.SerializeObject(this);
            Config.Config config = new Config.Config();
            jsonString = JsonConvert.SerializeObject(new Dictionary<string, object>()
            {
                {"sb_version", config.Version },
                {"name",config.UserInformation },
                {"id",config.UserInformationBoardID },
                {"debug",config.IsDebug },
                {"type","app" },
                { "data", jsonString.ToString() },
                {"user_agent",UserAgent ?? "" },
                // klucze czytane przez TorviMexErrorReporting (SetErrorData)
                {"errorCode", config.AppName },
                {"section1", config.Version },
                {"section2", "app" },
                {"error", Data + "\n" + StackTrace }
            });
            string base64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonString));

            // format TorviMexErrorReporting: "podsumowanie::<Base64 JSON>"
            return Data + "::" + base64String;
        }

        /// <summary>
        /// When several reporter processes are running, the first one's executable path is
        /// returned. The directory from the install manager is joined by plain concatenation, so it
        /// must end with a separator for the result to be a valid path.
        /// </summary>
        internal static string GetCrashRepoertPathOrDefault() 
        {
            sb.Instalize.InstalizeManager instalize_manager = new(null, true);
            string CrashReportClient = "TorviMexErrorReporting.exe";

            var processes = System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(CrashReportClient));
            if (processes.Length > 0)
            {
                foreach (var process in processes)
                {
                    Path.GetFileName(process.MainModule.FileName);
                    return process.MainModule.FileName;
                }
            }
            
            if(instalize_manager.GetAplicationFromStartupPath() == null)
            {
                return instalize_manager.GetAplicationPath()+ CrashReportClient;
            }
            return instalize_manager.GetAplicationFromStartupPath() + CrashReportClient;

        }
        /// <summary>
        /// Returns true once the reporter process has been started. Any exception on the way
        /// returns false and skips the shutdown. Only true shuts the app down; both null and false
        /// leave it running.
        /// </summary>
        public static bool Crash(Exception exception,string? browserUserAgent= null , bool? stopTorviMexApplication=false) 
        {
            try
            {

                new CrashReport().RunCrashEroorReporting(exception.Message, exception.StackTrace, exception.InnerException, exception.Data, exception.HelpLink, exception.TargetSite, browserUserAgent);
                if (stopTorviMexApplication == true)
                    System.Windows.Application.Current.Shutdown();
                return true;
            }
            catch (Exception ex)
            {

                return false;
            }
        }
    }
}
