using CefSharp;
using Newtonsoft.Json;
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.Log.MessageType;
using TorviMex.SBWindow.Browser;
using TorviMex.SBWindow.Browser.HWND;
using TorviMex.SBWindow.Download;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TorviMex.sb.ATPI.ShellScript.ShellCallBackCaller;

namespace TorviMex.sb.ATPI.SchelScript
{
    /// <summary>
    /// Runs page scripts in the hosted browser. Browser hides the base property and passes through
    /// to it, so the inherited ExecuteAsync uses the same browser.
    /// </summary>
    internal class ShellManager: ShellScript.ShellCallBackCaller
    {
        public new CefSharpHwndHost Browser {
            get => base.Browser; set => base.Browser = value;
        }

        //execute Script browser string
        public async void RunScriptFromString(string script,string callback,string idFrame) {
            try
            {
                // Each argument is JSON-encoded, so quotes and newlines in script reach the page
                // as string literals.
                await ExecuteAsync($"browser.runFromString({JsonConvert.SerializeObject(script)},{JsonConvert.SerializeObject(callback)},{JsonConvert.SerializeObject(idFrame)})");
            }
            catch(Exception e) {
                new ExceptionSBManager(new ReportExceptionArgs() { code = "ex4400", exception = e });
            }
        }

        /// <summary>
        /// Mounts crash and download handlers on the current frame. Browser must be set first.
        /// </summary>
        public async Task ExecuteAsync()
        {
            Shell shell = new Shell();
            shell.MountCrash(this.Browser.WebBrowser.frame);
            shell.MountDownloadDevTool(this.Browser.WebBrowser.frame);

            shell.Browser = this.Browser;
        }
    }
}
