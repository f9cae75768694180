/*
 * Keeps crash details on a WPF window as settable properties: message text, stack trace, inner
 * exception, data dictionary, help link and a target-site MethodBase. SetErrorData and
 * RunCrashEroorReporting both take these values, but their bodies are empty, so neither sets the
 * properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Windows;
using Newtonsoft.Json;
using TorviMex.sb.ATPI.Computer;
using System.Diagnostics;

namespace TorviMex.SBWindow.Crash
{
    public partial class Crash : Window
    {
        //Crash Data
        public string Data { get; set; }
        public string StackTrace { get; set; }
        public Exception InnerException { get; set; }
        public IDictionary DataDictionary { get; set; }
        public string HelpLink { get; set; }

        public MethodBase TargetSite { get; set; }

        //Crash Function
        public void SetErrorData(string data, string StackTrace, Exception InnerException, IDictionary Data, string HelpLinkInnerException, MethodBase TargetSite)
        {
        }
        public void RunCrashEroorReporting(string data, string StackTrace, Exception InnerException, IDictionary Data, string HelpLinkInnerException, MethodBase TargetSite)
        {
        }

        /// <summary>
        /// Returns null whatever the properties hold, unlike CrashReport's version, which returns
        /// an empty string.
        /// </summary>
        public string ToBase64JsonString()
        {
            return null;
        }
    }
}
