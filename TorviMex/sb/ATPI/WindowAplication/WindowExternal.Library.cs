/*
 * Places WPF windows on monitors using the Windows Forms screen list, where index 0 is the first
 * entry of Screen.AllScreens. ShowOnMonitor does the placement, and the two maximize helpers call
 * it before switching to the maximized state. A null window or an invalid index returns silently
 * instead of throwing.
 */
using System.Linq;
using System.Windows;

namespace TorviMex.sb.ATPI.WindowAplication;

static class WindowExternal
{
    public static void MaximizeToFirstMonitor(Window window)
    {
        if (window == null)
        {
            return;
        }

        ShowOnMonitor(0, window);
        window.WindowState = WindowState.Maximized;
    }

    public static void MaximizeToSecondMonitor(Window window)
    {
        // With fewer than two screens nothing happens; there is no fallback to the first monitor.
        if (window == null || GetAllScreen().Length < 2)
        {
            return;
        }

        ShowOnMonitor(1, window);
        window.WindowState = WindowState.Maximized;
    }

    public static void ShowOnMonitor(int monitor, Window window)
    {
        var screens = GetAllScreen();

        // Example: with two screens, monitor 2 or -1 is ignored, and 0 or 1 is used.
        if (window == null || monitor < 0 || monitor >= screens.Length)
        {
            return;
        }

        // WorkingArea excludes the taskbar, so the window fills the usable part of the chosen
        // screen.
        var area = screens[monitor].WorkingArea;

        // The window is restored to Normal first, so that the new bounds apply to it directly
        // rather than only to its restore size.
        window.WindowState = WindowState.Normal;
        window.Left = area.Left;
        window.Top = area.Top;
        window.Width = area.Width;
        window.Height = area.Height;
    }

    public static System.Windows.Forms.Screen[] GetAllScreen()
    {
        return System.Windows.Forms.Screen.AllScreens;
    }

    public static Window GetActiveScreen()
    {
        // Takes the first active application window. When none is active it falls back to
        // Application.Current.MainWindow, which can itself be null.
        return Application.Current.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive) ?? Application.Current.MainWindow;
    }
}
