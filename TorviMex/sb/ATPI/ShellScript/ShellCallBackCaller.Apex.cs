/*
 * Runs a JavaScript string in the main frame of the hosted browser. Any exception is reported as
 * error ex4500 and does not reach the caller.
 */
using CefSharp;
using CefSharp.DevTools.CSS;
using CefSharp.DevTools.Dom;
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.Log.MessageType;
using TorviMex.SBWindow;
using TorviMex.SBWindow.Browser;
using TorviMex.SBWindow.Browser.HWND;
using TorviMex.SBWindow.Download;
using TorviMex.SBWindow.Plugin;
using TorviMex.SBWindow.Plugin.Http;
using TorviMex.SBWindow.Plugin.Http.Object;
using System;
using System.Threading.Tasks;
using System.Windows;
using TorviMex.SBWindow.Plugin.Http.Object.URI; 
using Page = TorviMex.SBWindow.Page;
using StaticNodeJSService = TorviMex.SBWindow.StaticNodeJSService;
using App = TorviMex.SBWindow.application.App;
using Write = TorviMex.SBWindow.Write;

namespace TorviMex.sb.ATPI.ShellScript
{
    internal class ShellCallBackCaller
    {
        /// <summary>
        /// Must be set before ExecuteAsync. While it is null, the call throws inside the try, and
        /// the exception is only reported.
        /// </summary>
        public CefSharpHwndHost Browser
        {
            get; set;
        }

        public async Task ExecuteAsync(string script)
        {
            try
            {
                // The JavaScript response is awaited but then dropped, so neither the script's
                // value nor a script error it carries reaches the caller.
                await Browser.GetBrowser().MainFrame.EvaluateScriptAsync(script);
            }
            catch (Exception e)
            {
                new ExceptionSBManager(new ReportExceptionArgs() { code = "ex4500", exception = e });
            }
        }
    }
}
