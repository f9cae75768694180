/*
 * Windows Forms form whose OnLoad only calls the base, so it behaves like a plain Form.
 */
using System;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Represents a form for displaying notifications.
    /// </summary>
    public class NotificationForm : Form
    {
        /// <summary>
        /// Called when the form is loaded. (Win 11 Suport)
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
