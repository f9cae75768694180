/*
 * Power and exit controls for the browser window. Reboot and close steer the browser to an
 * internal page or to the sb:close address and log the event, and sleep waits briefly and then
 * suspends the system. Close calls SB.Close and then kills every SBATPI process and the current
 * process.
 */
using CefSharp;
using CefSharp.Wpf;
using TorviMex.sb.InternalAPEX.V2.EJScript.Global;
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.information;
using TorviMex.SBWindow;
using TorviMex.SBWindow.Browser;
using CefSharp.Wpf.HwndHost;
using System.Diagnostics;
using System.Windows;
using TorviMex.SBWindow.Browser.HWND;

namespace TorviMex.sb.ATPI.WindowAplication
{
    internal class ComputerShutDownControler : SB_WindowCloseds
    {
        /// <summary>
        /// Browser that receives the reboot and close navigations; only the constructor sets it.
        /// </summary>
        public CefSharpHwndHost browserClose;
        /// <summary>
        /// Log passed to each EventHandle call; the constructor does not assign it.
        /// </summary>
        public Log Logs;
        public TorviMexs SB;

        public ComputerShutDownControler(CefSharpHwndHost browserTarget, TorviMexs SB)
        {
            this.browserClose = browserTarget;
            this.SB = SB;
        }

        public bool RebootComputer() {
            // The address is Page.OrderHTML, then shutdownreboot, then Page.OrderHTML_TYPE. The
            // return value is EventHandle's, not the navigation's.
            browserClose.LoadUrl(Page.OrderHTML + "shutdownreboot" + Page.OrderHTML_TYPE);
            return new ErrorToExceptionSB().EventHandle("1000", "Reboot Computer", Logs);
        }

        public bool CloseComputer() {
            //close browser
            browserClose.InvokeIFRequired(sb => { sb.LoadUrl("sb:close"); });
            return new ErrorToExceptionSB().EventHandle("1000","Close APEXSB", Logs);
        }

        public bool SleepComputer() {
            new ErrorToExceptionSB().EventHandle("1000", "Sleep Computer", Logs);
            // SleepComputer returns true whatever Sleep returns.
            Sleep("browser");
            return true;
        }//https://learn.microsoft.com/en-us/windows/win32/api/powrprof/nf-powrprof-setsuspendstate

        //Sleep Computer
        public bool Sleep(object document)
        {
            // Waits 0+1+2+3+4 ms, about 10 ms in all, before suspending. The document argument is
            // not read.
            for (int i = 0; i < 5; i++)
            {
                System.Threading.Thread.Sleep(i);
            }

            return Globalexternal.SuspendSystem();
        }

        public bool Close()
        {
            // The whole sequence runs through InvokeIFRequired on the browser. SB.Close comes
            // first, then the SBATPI processes are killed, and the current process is killed last.
            browserClose.InvokeIFRequired(down =>
            {
                SB.Close();

                Process[] ps = Process.GetProcessesByName("SBATPI");
                foreach (var p in ps)
                    p.Kill();
                Process.GetCurrentProcess().Kill();
            });

            return true;
        }
    }
}
