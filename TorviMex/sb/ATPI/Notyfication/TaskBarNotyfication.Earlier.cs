/*
 * Tray icon holder with a public Windows Forms NotifyIcon and context menu that nothing here
 * creates. InitializeNotifyIcon ignores its startup, package and install arguments and returns
 * false, and the Dispose method in each of the two classes is empty.
 */
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;
using TorviMex.SBWindow.End;
using System.Windows;

namespace TorviMex.sb.ATPI.Notyfication
{
    internal class TaskBarNotyfication
    {
        public System.Windows.Forms.NotifyIcon notifyIcon;
        public System.Windows.Forms.ContextMenuStrip contextMenu;

        public bool InitializeNotifyIcon(TorviMexStartupInformation startupInformation, PackageManager packageManager, InstalizeManager instalize)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
    internal class TaskBarNotyfication2
    {
        public void Dispose()
        {

        }
    }
}
