using TorviMex.sb.ATPI.WindowAplication.Abstract;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Manages the disposal of taskbar notification icons.
    /// </summary>
    internal class TaskBarNotyfication4
    {
        /// <summary>
        /// Disposes the notification icon and its associated context menu.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
