/*
 * Partial host class whose members here report the port, secure flag and listening state of the
 * webSocketServerHost server object.
 */
using TorviMex.sb;
using TorviMex.sb.InternalAPEX.V2.EJScript.Global;
using TorviMex.SBWindow.Browser.HWND;
using Serilog.Context;
using System.Net.Sockets;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace TorviMex.sb.SDK.Network
{
    public partial class WebSocketServerHost
    {
        public WebSocketClientList webSocketClientList;
        public short Port;
        public CefSharpHwndHost Browser;

        public int GetPort()
        {
            // Reads the server object's own port, not the short Port field declared here.
            return this.webSocketServerHost.Port;
        }

        public bool IsSecure()
        {
            return this.webSocketServerHost.IsSecure;
        }

        public bool IsListening()
        {
            return this.webSocketServerHost.IsListening;
        }
    }
}
