/*
 * Places a WPF window on a chosen monitor. Each placement method reads the window's horizontal DPI
 * and converts the monitor's working area from device pixels to WPF units by dividing by DPI/96.
 * It then moves and sizes the window to that area and maximizes it. The class also lists all
 * screens and finds the active window, falling back to the main window.
 */
using TorviMex.SBWindow;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace TorviMex.sb.ATPI.WindowAplication
{
    internal static class WindowExternal
    {
        public static void MaximizeToFirstMonitor(System.Windows.Window window)
        {
            Forms.Screen myHomeMonitor = Forms.Screen.AllScreens[0];

            double pixelsPerDip;
            using (Graphics graphics = Graphics.FromHwnd(new WindowInteropHelper(window).Handle))
            {
                // Example: at 144 DPI the factor is 1.5, so a working area 1920 pixels wide gives
                // a Width of 1280.
                pixelsPerDip = graphics.DpiX / 96.0;
            }

            // The bounds are set before maximizing, so the window already sits on this monitor
            // when its state changes to Maximized.
            window.Left = myHomeMonitor.WorkingArea.Left / pixelsPerDip;
            window.Top = myHomeMonitor.WorkingArea.Top / pixelsPerDip;
            window.Height = myHomeMonitor.WorkingArea.Height / pixelsPerDip;
            window.Width = myHomeMonitor.WorkingArea.Width / pixelsPerDip;

            // A window that is already maximized is only moved and resized, not set again.
            if (window.WindowState != WindowState.Maximized)
                window.WindowState = WindowState.Maximized;
        }

        public static void MaximizeToSecondMonitor(System.Windows.Window window) {
            // With a single monitor this falls back to index 0, so the call acts like
            // MaximizeToFirstMonitor.
            Forms.Screen myHomeMonitor = Forms.Screen.AllScreens.Length > 1 ? Forms.Screen.AllScreens[1] : Forms.Screen.AllScreens[0];

            double pixelsPerDip;
            using (Graphics graphics = Graphics.FromHwnd(new WindowInteropHelper(window).Handle))
            {
                pixelsPerDip = graphics.DpiX / 96.0;
            }

            window.Left = myHomeMonitor.WorkingArea.Left / pixelsPerDip;
            window.Top = myHomeMonitor.WorkingArea.Top / pixelsPerDip;
            window.Height = myHomeMonitor.WorkingArea.Height / pixelsPerDip;
            window.Width = myHomeMonitor.WorkingArea.Width / pixelsPerDip;

            if (window.WindowState != WindowState.Maximized)
                window.WindowState = WindowState.Maximized;
        }

        public static void ShowOnMonitor(int monitor, System.Windows.Window window)
        {
            // monitor is a zero-based index into AllScreens. A value outside 0 to count-1 throws
            // IndexOutOfRangeException.
            Forms.Screen screen = Forms.Screen.AllScreens[monitor];

            double pixelsPerDip;
            using (Graphics graphics = Graphics.FromHwnd(new WindowInteropHelper(window).Handle))
            {
                pixelsPerDip = graphics.DpiX / 96.0;
            }

            window.Left = screen.WorkingArea.Left / pixelsPerDip;
            window.Top = screen.WorkingArea.Top / pixelsPerDip;
            window.Height = screen.WorkingArea.Height / pixelsPerDip;
            window.Width = screen.WorkingArea.Width / pixelsPerDip;

            if (window.WindowState != WindowState.Maximized)
                window.WindowState = WindowState.Maximized;
        }

        public static Forms.Screen[] GetAllScreen()
        {
            return Forms.Screen.AllScreens;
        }

        public static System.Windows.Window GetActiveScreen()
        {
            // Returns the first window of this application that is active, or MainWindow when none
            // is, for example while another program has focus.
            return Application.Current.Windows.OfType<System.Windows.Window>().FirstOrDefault(window => window.IsActive) ?? Application.Current.MainWindow;
        }
    }
}
