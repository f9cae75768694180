/*
 * Declares a second notification helper with an image loader and two show methods, but the show
 * methods have empty bodies and the loader returns null, so using this class has no visible
 * effect.
 */
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Provides a NotyficationSB2 to show system notifications with optional images.
    /// </summary>
    internal class NotyficationSB2
    {

        /// <summary>
        /// Asynchronously loads an image from the given file path.
        /// </summary>
        /// <param name="imagePath">The path to the image file.</param>
        /// <returns>The loaded image as a Task<Image> object.</returns>
        private async Task<System.Drawing.Image> LoadImageFromFileAsync(string imagePath)
        {
            // Always null, whatever the path.
            return null!;
        }

        /// <summary>
        /// Shows a system notification with the specified title, message, icon type, and image path.
        /// </summary>
        /// <param name="title">The title of the notification.</param>
        /// <param name="message">The message of the notification.</param>
        /// <param name="iconType">The type of the notification icon (default is "None").</param>
        /// <param name="imagePath">The path to the notification image (optional).</param>
        public void ShowNotification(string title, string message, string iconType = "None", string imagePath = null)
        {

        }

        /// <summary>
        /// Shows a banner notification with the specified title and message.
        /// </summary>
        /// <param name="title">The title of the banner notification.</param>
        /// <param name="message">The message of the banner notification.</param>
        public void ShowBanner(string title, string message)
        {
        }
    }

}
