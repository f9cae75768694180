using TorviMex.sb.ATPI.WindowAplication.Abstract;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging; // Velmi důležité: Používáme Media.Imaging
using WinForms = System.Windows.Forms; // Alias pro odlišení

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Provides a method to show notifications with customizable title, message, icon type, and optional logo or image.
    /// </summary>
    internal class NotyficationSB
    {
        /// <summary>
        /// Asynchronously loads an image from a specified URL.
        /// </summary>
        /// <param name="url">The URL of the image to load.</param>
        /// <returns>The loaded image as a BitmapImage.</returns>
        private async Task<BitmapImage> LoadImageFromUrlAsync(string url)
        {
            return null!;
        }

        /// <summary>
        /// Asynchronously loads an image from a specified file path.
        /// </summary>
        /// <param name="imagePath">The path to the image file.</param>
        /// <returns>The loaded image as an <see cref="System.Drawing.Image"/> object.</returns>
        private async Task<System.Drawing.Image> LoadImageFromFileAsync(string imagePath)
        {
            return null!;
        }

        /// <summary>
        /// Shows a notification with the specified title, message, and icon type.
        /// </summary>
        /// <param name="title">The title of the notification.</param>
        /// <param name="message">The message of the notification.</param>
        /// <param name="iconType">The type of the notification icon (default is "None").</param>
        public async void ShowNotification(string title, string message, string iconType = "None")
        {

        }

        /// <summary>
        /// Shows a notification with customizable title, message, icon type, and optional logo or image.
        /// </summary>
        /// <param name="title">The title of the notification.</param>
        /// <param name="message">The message of the notification.</param>
        /// <param name="logoPath">The path to the notification logo image file (optional).</param>
        /// <param name="logoOverlay">Specifies whether to overlay the logo on the main image ("Top", "Bottom", "Left", or "Right") (optional).</param>
        /// <param name="buttonText">The text for the optional button in the notification (optional).</param>
        /// <param name="imagePath">The path to the main notification image file (optional).</param>
        /// <param name="HeroImage">Specifies the position of the main image relative to the logo ("Top" or "Bottom") (optional).</param>
        public async void Show(string title, string message, string? logoPath = null, string? logoOverlay = "None", string? buttonText = null, string? imagePath = null, string? HeroImage = null)
        {
        }
    }
}
