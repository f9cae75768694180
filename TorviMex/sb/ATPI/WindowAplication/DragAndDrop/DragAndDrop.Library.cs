/*
 * Holds a TorviMexs reference and two handlers shaped for WPF DragEnter and Drop events. Both
 * handler bodies are empty.
 */
using CefSharp.DevTools.Network;
using CefSharp.Wpf;
using TorviMex.sb.ATPI;
using TorviMex.sb.SDK;
using TorviMex.SBWindow;
using System.Windows;

namespace TorviMex.sb.ATPI.WindowAplication.DragAndDrop;

class DragAndDrop
{
    public TorviMexs SB;

    public void ChromeBrowser_DragEnter(object sender, DragEventArgs e)
    {
    }

    public void ChromeBrowser_DragDrop(object sender, DragEventArgs e)
    {
    }
}
