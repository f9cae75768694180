using TorviMex.sb.SDK;
using System.Windows;


namespace TorviMex.sb.SDK.TESTY
{
    class NotifyIcon
    {
        /// <summary>
        /// Shows a test toast notification.
        /// </summary>
        public void Show()
        {
            DebuggerTorviMex.ShowToast("Test","Message");
        }


        public void Hide()
        {
        }
    }
}
