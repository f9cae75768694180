using CefSharp;
using WebSocketSharp;
using CefSharp.Wpf;



namespace TorviMex.sb.SDK.Network
{
    public class WebSocketServerHost
    {
        public WebSocketClientList webSocketClientList = new WebSocketClientList();


        /// <summary>
        /// A short holds at most 32767, below the TCP maximum of 65535, while GetPort returns an
        /// int.
        /// </summary>
        public short Port;
        public ChromiumWebBrowser Browser;

        /// <summary>
        /// Attempts to stop the WebSocket signal listener.<br />
        /// If successful, returns true.<br />
        /// </summary>
        public bool Stop()
        {
         
            return false;
        }
        /// <summary>
        /// Return a public Port.
        /// </summary>
        public int GetPort()
        {
            return 8334;
        }
        public bool IsSecure()
        {
            return true;
        }
        public bool IsListening()
        {
            return true;
        }
    }
}
