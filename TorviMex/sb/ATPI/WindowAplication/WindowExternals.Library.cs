/*
 * Instance wrapper that applies the static WindowExternal helpers to the application's main
 * window, and returns the screen list with Success set to true. It derives from
 * MultiplyResponseScreen, but its own inherited Success and Result are never set.
 */
using CefSharp.DevTools.Browser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using TorviMex.sb.ATPI.WindowAplication;
using System.Windows.Interop;
using System.Windows.Forms;
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using Windows.System;

namespace TorviMex.sb.ATPI.WindowAplication;

class WindowExternals : MultiplyResponseScreen
{
    public WindowExternals()
    {
    }

    public MultiplyResponseScreen GetAllScreen()
    {
        // Success is true unconditionally. Screen.AllScreens always lists at least the primary
        // screen.
        return new()
        {
            Success = true,
            Result = System.Windows.Forms.Screen.AllScreens
        };
    }

    public void MaximizeToFirstMonitor()
    {
        WindowExternal.MaximizeToFirstMonitor(App.Current.MainWindow);
    }

    public void MaximizeToSecondMonitor()
    {
        WindowExternal.MaximizeToSecondMonitor(App.Current.MainWindow);

    }

    /// <summary>
    /// WindowExternal.ShowOnMonitor ignores out-of-range indices, so a bad screen number leaves the
    /// window where it is.
    /// </summary>
    public void ShowOnMonitor(int screen)
    {
       WindowExternal.ShowOnMonitor(screen, App.Current.MainWindow);

    }

    public void GetActiveScreen()
    {
        var activeWindow = WindowExternal.GetActiveScreen();
        // Shows the active window, or the main window, as text in a modal message box instead of
        // returning it. A null window makes this line throw.
        System.Windows.MessageBox.Show($"{activeWindow.ToString()}");
    }

    public bool SaveData(string data)
    {
        // Ignores data and returns false.
        return false;
    }
}
