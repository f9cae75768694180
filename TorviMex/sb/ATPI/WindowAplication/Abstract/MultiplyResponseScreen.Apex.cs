/*
 * Result holder for screen queries: Success starts false and Result starts null until a caller
 * fills both.
 */
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.WindowAplication.Abstract
{
    internal class MultiplyResponseScreen
    {
        public bool Success { get; set; } = false;
        public Screen[] Result { get; set; } = null;
    }
}
