/*
 * Declares an internal WebSocket transport layer class whose constructor takes a Browser but
 * stores nothing and does no work.
 */
using TorviMex.sb.SDK.Information;
using System.Net.Sockets;

namespace TorviMex.sb.SDK.Network
{
    using TorviMex.SBWindow.Browser.HWND;
    using System.Windows;

    /// <summary>
    /// WebSocket传输层
    /// </summary>
    class WebSocketTransportLayer
    {
        public WebSocketTransportLayer(TorviMex.SBWindow.Browser.Browser browser)
        {
          
          
        }
    }
}
