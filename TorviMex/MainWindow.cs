/*
 * Partial WPF main window that holds a SBWindow.TorviMexs reference and a window-closed handler
 * with no body.
 */
using System;
using System.Windows;

namespace TorviMex
{
    public partial class MainWindow : Window
    {
        public SBWindow.TorviMexs classTorvimexs;

        public void SB_WindowClosed(object sender, EventArgs e)
        {

        }
    }
}
