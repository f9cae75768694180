/*
 * Pairs a success flag with an array of Windows Forms Screen objects, the response shape for
 * display queries.
 */
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.WindowAplication.Abstract
{
    /// <summary>
    /// Represents a response containing multiple screens, including success status and an array of screen objects.
    /// </summary>
    internal class MultiplyResponseScreen
    {
        public bool Success { get; set; }

        public Screen[] Result { get; set; }
    }
}
