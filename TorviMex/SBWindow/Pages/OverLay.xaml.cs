/*
 * A small overlay page with three mouse actions. Clicking the system-info image shows the current
 * sensor readings in an info alert. Hovering the close image scales it to 1.3 and leaving restores
 * it to 1. Clicking the close image collapses the whole page rather than removing it, so the same
 * instance can be shown again by resetting its Visibility.
 */
using LibreHardwareMonitor.Hardware;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Network;
using TorviMex.SBWindow.End;
using System.Reflection.Metadata;
using System.Threading.Channels;
using System.Windows;
using System.Windows.Controls;
using static System.Net.Mime.MediaTypeNames;

namespace TorviMex.SBWindow.Pages
{
    public partial class OverLay : Page
    {
        public OverLay()
        {
            InitializeComponent();
        }

        private void overlayImageSystemInfo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Sensor readings (LibreHardwareMonitor)
            AlertManager.Info(new TorviMex.sb.SDK.Systems.SensorsInforamtion().Get(), "System");
        }

        /// <summary>
        /// Enter and leave both go through SetCloseScale, so the hover size is set here and the
        /// rest size in MouseLeave.
        /// </summary>
        private void overlayClose_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SetCloseScale(1.3);
        }

        private void overlayClose_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SetCloseScale(1);
        }

        private void overLayClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Both axes get the same factor, so the image grows evenly about the transform's origin.
        /// The casts assume the image's RenderTransform is a TransformGroup whose first child is a
        /// ScaleTransform, and they throw if the XAML is changed.
        /// </summary>
        private void SetCloseScale(double scale)
        {
            // ScaleTransform of the TransformGroup in OverLay.xaml
            System.Windows.Media.ScaleTransform scaleTransform = (System.Windows.Media.ScaleTransform)((System.Windows.Media.TransformGroup)overLayMiniCloseImage.RenderTransform).Children[0];
            scaleTransform.ScaleX = scale;
            scaleTransform.ScaleY = scale;
        }
    }
}
