/*
 * Pairs a success flag with an array of screens as the result.
 */
using System.Windows;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.WindowAplication.Abstract
{
    class MultiplyResponseScreen
    {
        public bool Success { get; set; }
        public Screen[] Result{ get; set; }
    }
}
