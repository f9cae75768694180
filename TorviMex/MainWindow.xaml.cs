/*
 * Main WPF window that loads its XAML content in the constructor. When SB_WindowClosed runs, it
 * hands the classTorvimexs field to a new SB_WindowCloseds instance.
 */
using CefSharp;
using CefSharp.Wpf;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Systems;
using TorviMex.sb.SDK.Network;
using System;
using System.Windows;
using TorviMex.SBWindow;
using TorviMex.sb.SDK;
using TorviMex.sb.ATPI.WindowAplication;
using TorviMex.sb.Transport;

namespace TorviMex;
/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
    /// <summary>
    /// Nothing in this class assigns this field, so the close handler passes whatever value it
    /// holds, including null.
    /// </summary>
    public TorviMexs classTorvimexs;

    public MainWindow()
    {
        InitializeComponent();
    }

    public void SB_WindowClosed(object sender, EventArgs e)
    {
        new SB_WindowCloseds().SB_WindowClosed(classTorvimexs);
    }
}
