/*
 * Shows notifications for the window in two ways: as a tray balloon from the TaskBarNotyfication
 * icon, or as a small borderless WPF window drawn at the bottom right of the working area. The
 * tray icon is set up in the constructor and disposed when the window closes, so ShowNotification
 * only works while the window is open. Both show methods are async void, so callers cannot await
 * them or catch their exceptions. All UI work is sent to the window's dispatcher, while icon files
 * are read on a pool thread.
 */
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;
using TorviMex.SBWindow;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging; // Velmi důležité: Používáme Media.Imaging
using WinForms = System.Windows.Forms; // Alias pro odlišení
using Controls = System.Windows.Controls;

namespace TorviMex.sb.ATPI.Notyfication
{
    /// <summary>
    /// Provides a method to show notifications with customizable title, message, icon type, and optional logo or image.
    /// </summary>
    internal class NotyficationSB
    {
        private TorviMexs window;
        private TorviMexStartupInformation startupInformation;
        /// <summary>
        /// Owns the tray icon; created with this object and disposed when the window closes.
        /// </summary>
        private TaskBarNotyfication taskBarNotyfication = new TaskBarNotyfication();

        public NotyficationSB(TorviMexs window, TorviMexStartupInformation startupInformation, PackageManager packageManager, InstalizeManager instalize)
        {
            this.window = window;
            this.startupInformation = startupInformation;

            // The tray icon with the content's name; it goes away with the window
            taskBarNotyfication.InitializeNotifyIcon(startupInformation, packageManager, instalize);
            // The icon is removed when the window closes; later balloon calls would use a disposed
            // icon.
            window.Closed += (sender, e) => taskBarNotyfication.Dispose();
        }

        /// <summary>
        /// Asynchronously loads an image from a specified URL.
        /// </summary>
        /// <param name="url">The URL of the image to load.</param>
        /// <returns>The loaded image as a BitmapImage.</returns>
        private async Task<BitmapImage> LoadImageFromUrlAsync(string url)
        {
            // A file path or a web address; a web image is downloaded in the background
            BitmapImage image = new BitmapImage();
            // Nothing here is awaited, so despite its signature the method runs synchronously on
            // the caller's thread; a relative path that is not a valid absolute URI makes new Uri
            // throw.
            image.BeginInit();
            image.UriSource = new Uri(url);
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }

        /// <summary>
        /// Asynchronously loads an image from a specified file path.
        /// </summary>
        /// <param name="imagePath">The path to the image file.</param>
        /// <returns>The loaded image as an <see cref="System.Drawing.Image"/> object.</returns>
        private async Task<System.Drawing.Image> LoadImageFromFileAsync(string imagePath)
        {
            // Missing files give null; Image.FromFile keeps the file open until the image is
            // disposed.
            return System.IO.File.Exists(imagePath) ? await Task.Run(() => System.Drawing.Image.FromFile(imagePath)) : null;
        }

        /// <summary>
        /// Shows a notification with the specified title, message, and icon type.
        /// </summary>
        /// <param name="title">The title of the notification.</param>
        /// <param name="message">The message of the notification.</param>
        /// <param name="iconType">The type of the notification icon (default is "None").</param>
        public async void ShowNotification(string title, string message, string iconType = "None")
        {
            // The content's icon, when it has one, replaces the application's icon
            System.Drawing.Image icon = await LoadImageFromFileAsync(startupInformation.GetIconPath());

            // Invoke blocks until the UI thread has finished the balloon.
            window.Dispatcher.Invoke(() =>
            {
                // The content's icon is converted from bitmap to a Win32 icon handle each time a
                // balloon is shown.
                if (icon != null)
                    taskBarNotyfication.notifyIcon.Icon = System.Drawing.Icon.FromHandle(new Bitmap(icon).GetHicon());

                // None, Info, Warning or Error
                Enum.TryParse(iconType, true, out ToolTipIcon toolTipIcon);
                // Shows the balloon for 5000 ms. An iconType that does not parse leaves
                // ToolTipIcon.None, so "warning", "Warning" and "WARNING" all work but "warn"
                // shows no icon.
                taskBarNotyfication.notifyIcon.ShowBalloonTip(5000, title, message, toolTipIcon);
            });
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
            // Without a logo of its own the notification shows the content's icon
            logoPath ??= System.IO.File.Exists(startupInformation.GetIconPath()) ? startupInformation.GetIconPath() : null;

            // The whole window is built and shown on the UI thread.
            await window.Dispatcher.InvokeAsync(async () =>
            {
                // 360 pixels wide, as tall as its content, always on top and absent from the
                // taskbar; it stays open until it is clicked.
                Window notification = new Window { Width = 360, SizeToContent = SizeToContent.Height, WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize, Topmost = true, ShowInTaskbar = false, Title = startupInformation.GetTitle() };
                // DockPanel places children in the order they are added, and the last child fills
                // what remains, so the order of the blocks below decides the layout.
                Controls.DockPanel panel = new Controls.DockPanel { Margin = new Thickness(10) };

                Controls.TextBlock name = new Controls.TextBlock { Text = startupInformation.GetTitle(), FontSize = 11 };
                Controls.DockPanel.SetDock(name, Controls.Dock.Top);
                panel.Children.Add(name);

                if (imagePath != null)
                {
                    Controls.Image image = new Controls.Image { Source = await LoadImageFromUrlAsync(imagePath), MaxHeight = 180, Margin = new Thickness(0, 5, 0, 5) };
                    // Only the exact text "Bottom" moves the image below; anything else, null
                    // included, places it at the top under the name.
                    Controls.DockPanel.SetDock(image, HeroImage == "Bottom" ? Controls.Dock.Bottom : Controls.Dock.Top);
                    panel.Children.Add(image);
                }

                if (buttonText != null)
                {
                    Controls.Button button = new Controls.Button { Content = buttonText, Margin = new Thickness(0, 5, 0, 0) };
                    // The button only closes the window; it starts no other action.
                    button.Click += (sender, e) => notification.Close();
                    Controls.DockPanel.SetDock(button, Controls.Dock.Bottom);
                    panel.Children.Add(button);
                }

                if (logoPath != null)
                {
                    Controls.Image logo = new Controls.Image { Source = await LoadImageFromUrlAsync(logoPath), Width = 48, Height = 48, Margin = new Thickness(5) };
                    // Parsed case-sensitively as a Dock value: "Top" and "Right" work, but "None",
                    // the default, or "right" fails and falls back to Left.
                    Controls.DockPanel.SetDock(logo, Enum.TryParse(logoOverlay, out Controls.Dock dock) ? dock : Controls.Dock.Left);
                    panel.Children.Add(logo);
                }

                Controls.StackPanel text = new Controls.StackPanel();
                text.Children.Add(new Controls.TextBlock { Text = title, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
                text.Children.Add(new Controls.TextBlock { Text = message, TextWrapping = TextWrapping.Wrap });
                // Added last, so the title and message fill the space the other blocks leave.
                panel.Children.Add(text);

                notification.Content = panel;
                // Clicking anywhere in the window closes it.
                notification.MouseDown += (sender, e) => notification.Close();
                // Bottom right of the working area, above the taskbar
                notification.Loaded += (sender, e) =>
                {
                    // ActualWidth and ActualHeight are known only once the window is loaded, which
                    // is why the position is set in Loaded and not before Show.
                    notification.Left = SystemParameters.WorkArea.Right - notification.ActualWidth - 10;
                    notification.Top = SystemParameters.WorkArea.Bottom - notification.ActualHeight - 10;
                };
                notification.Show();
            });
        }
    }
}
