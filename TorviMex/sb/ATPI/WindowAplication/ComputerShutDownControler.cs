using CefSharp;
using TorviMex.SBWindow;
using TorviMex.SBWindow.Browser;
using TorviMex.SBWindow.Browser.HWND;
using TorviMex.sb.FileSystem;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.ExceptionSB;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;

namespace TorviMex.sb.ATPI.WindowAplication
{
    /// <summary>
    /// Runs operating-system power actions and closes the application, logging each one through the
    /// Log taken from the TorviMexs instance passed to the constructor. Reboot and shutdown start
    /// the shutdown command with /r or /s, while suspend goes through Windows Forms. Every method
    /// returns true once its call has been made, so true does not confirm that the action took
    /// effect.
    /// </summary>
    class ComputerShutDownControler : SB_WindowCloseds
    {
        public CefSharpHwndHost browserClose;
        public Log Logs;
        public TorviMexs SB;

        public ComputerShutDownControler(CefSharpHwndHost browserTarget, TorviMexs SB)
        {
            this.browserClose = browserTarget;
            this.SB = SB;

            // The Log is read from SB once, here, so SB must already have Logs set when this
            // object is built.
            Logs = SB.Logs;
        }

        public bool RebootComputer()
        {
            Logs.Information("TorviMex has Reboot Computer");
            // Process.Start only launches the command and returns at once; the reboot happens
            // later, outside this process.
            Process.Start("ShutDown", "/r");
            return true;
        }
        public bool CloseComputer()
        {
            Logs.Information("TorviMex has Close Computer");
            Process.Start("ShutDown", "/s");
            return true;
        }
        public bool SleepComputer()
        {
            Logs.Information("TorviMex has Sleep Computer");
            // The arguments ask for a forced suspend with wake events disabled.
            System.Windows.Forms.Application.SetSuspendState(System.Windows.Forms.PowerState.Suspend, true, true);
            return true;
        }

        /// <summary>
        /// Only writes a log entry; the document argument is not read.
        /// </summary>
        public bool Sleep(Object document)
        {
            Logs.Information("TorviMex has Sleep");
            return true;
        }

        public bool Close()
        {
            SB_WindowCloseds sB_WindowCloseds = new SB_WindowCloseds();
            // A fresh SB_WindowCloseds instance runs the close handling for SB before the entry is
            // logged.
            sB_WindowCloseds.SB_WindowClosed(SB);
            Logs.Information("TorviMex has close");
            return true;
        }
    }


}
