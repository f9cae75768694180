using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Represents a notification.
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Title of the notification.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Message of the notification.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Icon type of the notification.
        /// </summary>
        public ToolTipIcon IconType { get; set; }

        /// <summary>
        /// Path to the image associated with the notification.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// Image associated with the notification.
        /// </summary>
        public System.Drawing.Image NotificationImage { get; set; }
    }
}
