/*
 * Internal WebSocket client whose Send and Stop, keyed by a string ID, both return false.
 */
using System.Collections.Concurrent;
using WebSocketSharp;

namespace TorviMex.sb.ATPI.Network
{
    internal class WebSocketClient
    {
        public bool Send(string ID, string message)
        {
            return false;
        }


        public bool Stop(string ID)
        {
            return false;
        }
    }
}
