/*
 * Result wrapper that pairs a Success flag with an array of Windows Forms screens.
 */
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.WindowAplication.Abstract;

class MultiplyResponseScreen
{
    public bool Success { get; set; }
    public Screen[] Result { get; set; }
}
