/*
 * Drag-enter and drop handlers whose bodies are empty, so drag events routed to them change
 * nothing.
 */
using System.Windows;
using TorviMex.SBWindow;
using TorviMex.SBWindow.Browser;

namespace TorviMex.sb.ATPI.WindowAplication.DragAndDrop
{
    internal class DragAndDrop
    {
        public TorviMexs SB;

        public void ChromeBrowser_DragEnter(object sender, DragEventArgs e)
        {

        }

        public void ChromeBrowser_DragDrop(object sender, DragEventArgs e)
        {

        }
    }
}
