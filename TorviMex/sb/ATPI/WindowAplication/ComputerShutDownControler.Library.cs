using CefSharp.Wpf;
using TorviMex.sb.SDK;
using TorviMex.SBWindow;
using TorviMex.SBWindow.Browser;
using System.Windows;

namespace TorviMex.sb.ATPI.WindowAplication;

/// <summary>
/// Forwards power actions to the TorviMexs passed in; SB must be non-null.
/// </summary>
class ComputerShutDownControler : SB_WindowCloseds
{
    public ChromiumWebBrowser browserClose;
    public Log Logs = new ();
    public TorviMexs SB;

    public ComputerShutDownControler(ChromiumWebBrowser browserTarget, TorviMexs SB)
    {
        browserClose = browserTarget;
        this.SB = SB;
    }

    /// <summary>
    /// The bool results come straight from TorviMexs.
    /// </summary>
    public bool RebootComputer()
    {
        return SB.RebootComputer();
    }
    public bool CloseComputer()
    {
        return SB.CloseComputer();
    }
    public bool SleepComputer()
    {
        return SB.SleepComputer();
    }

    public bool Sleep(object document)
    {
        return false;
    }
    public bool Close()
    {
        return false;
    }
}
