/*
 * ShowBanner builds a Windows Forms notification and shows it. It fills a Notification2 with the
 * title and message, no tooltip icon and an empty image path, then passes it to a NotificationForm
 * and awaits ShowForm. ShowNotification is empty, and GetImageFromURL returns null.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Notyfication
{
    internal class NotyficationSB2
    {
        // Metoda do pokazania powiadomie z obrazem pobranym ze cie偶ki
        public void ShowNotification(string title, string message, string iconType = "None", string imagePath = null)
        {
        }
        /// <summary>
        /// Because this method is async void, callers cannot await the banner or observe any
        /// exception thrown after the await.
        /// </summary>
        public async void ShowBanner(string title, string message)
        {
            var notification = new Notification2
            {
                Title = title,
                Message = message,
                IconType = System.Windows.Forms.ToolTipIcon.None,
                ImagePath = ""

            };

            var form = new NotificationForm(notification);
            await form.ShowForm();
        }

        private static async Task<System.Drawing.Image?> GetImageFromURL(string imagePath)
        {
            return null;
        }
    }
    /// <summary>
    /// These defaults apply to any property left unset: "Default Title", "Default message." and no
    /// icon. ImagePath and NotificationImage start as null.
    /// </summary>
    public class Notification2
    {
        public string Title { get; set; } = "Default Title";
        public string Message { get; set; } = "Default message.";
        public ToolTipIcon IconType { get; set; } = ToolTipIcon.None;
        public string ImagePath { get; set; }
        public System.Drawing.Image NotificationImage { get; set; }
    }

    public class NotificationForm : Form
    {
        /// <summary>
        /// Only defers to Form.OnLoad, so loading behaves as it does for a plain Form.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
