using TorviMex.sb.ATPI.WindowAplication.Abstract;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Manages the taskbar notification icon for TorviMex application.
    /// </summary>
    internal class TaskBarNotyfication
    {
        /// <summary>
        /// The NotifyIcon instance for displaying TorviMex icon in the system tray.
        /// </summary>
        public NotifyIcon notifyIcon;

        /// <summary>
        /// The context menu strip associated with the notification icon.
        /// </summary>
        public ContextMenuStrip contextMenu;

        /// <summary>
        /// Initializes and configures the notification icon with necessary details and functionality.
        /// </summary>
        /// <param name="startupInformation">The TorviMexStartupInformation object containing startup information.</param>
        /// <param name="packageManager">The PackageManager instance for managing packages.</param>
        /// <param name="instalize">The InstalizeManager instance for managing installations.</param>
        /// <returns>True if the notification icon is initialized successfully.</returns>
        public bool InitializeNotifyIcon(TorviMexStartupInformation startupInformation, PackageManager packageManager, InstalizeManager instalize)
        {
            // The content's name, with the application's icon until the content's own is loaded
            notifyIcon = new NotifyIcon
            {
                Text = startupInformation.GetTitle() ?? "TorviMex",
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Environment.ProcessPath),
                Visible = true
            };
            return true;
        }

        /// <summary>
        /// Disposes the notification icon and its associated context menu.
        /// </summary>
        public void Dispose()
        {
            notifyIcon?.Dispose();
            contextMenu?.Dispose();
        }
    }
}
