/*
 * Carries the same crash fields as the Crash window in an internal class with no window.
 * RunCrashEroorReporting also takes a user agent string but does nothing with any of its
 * arguments.
 */
using TorviMex.sb.ATPI.Computer;
using TorviMex.sb.SDK.Application;
using TorviMex.SBWindow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace TorviMex.SBWindow.Crash
{
    internal class CrashReport
    {
        public string Data { get; set; }
        public string StackTrace { get; set; }
        public Exception InnerException { get; set; }
        public IDictionary DataDictionary { get; set; }
        public string HelpLink { get; set; }
        public MethodBase TargetSite { get; set; }

        public void RunCrashEroorReporting(string data, string StackTrace, Exception InnerException, IDictionary Data, string HelpLinkInnerException, MethodBase TargetSite, string UserAgent)
        {
        }

        

        /// <summary>
        /// Ignores UserAgent and returns an empty string rather than null, so callers get a
        /// non-null result without checking.
        /// </summary>
        public string ToBase64JsonString(string UserAgent)
        {
            return "";
        }
    }
}
