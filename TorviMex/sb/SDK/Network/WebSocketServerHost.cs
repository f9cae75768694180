/*
 * Runs a WebSocket server on the given port and starts it as soon as the object is constructed.
 * Every connection on path "/" is handled by a WebSocketServers session built from the browser and
 * one client list shared by all sessions. Stop, GetPort, IsSecure and IsListening wrap the server
 * and return false or -1 when it is null.
 */
using TorviMex.sb.SDK.Information;
using System;

namespace TorviMex.sb.SDK.Network
{
    using TorviMex.SBWindow.Browser.HWND;
    using System;
    using System.Windows;
    using WebSocketSharp.Net;
    using WebSocketSharp.Server;
    using System.Windows.Threading;

    public class WebSocketServerHost
    {
        /// <summary>
        /// The same instance goes to every session, so all connections share one client list.
        /// </summary>
        public WebSocketClientList webSocketClientList = new WebSocketClientList();


        /// <summary>
        /// WebSocket 服务
        /// </summary>
        WebSocketSharp.Server.WebSocketServer Server;

        public CefSharpHwndHost Browser;
        public short Port = 4445;
        public WebSocketServerHost(short port = 4445, CefSharpHwndHost browser = null) {

            this.Server = new WebSocketSharp.Server.WebSocketServer(port);

            // WebSocketSharp calls this once for each new session, passing the constructor's
            // browser argument.
            Func<WebSocketServers> createService = () =>
            {
                return new WebSocketServers(browser, this.webSocketClientList);
                
            };
            
            this.Server.AddWebSocketService<WebSocketServers>("/", createService);

            this.Server.Start();
            Console.WriteLine("WebSocket server started");
            this.Browser = browser;
        } 
        public bool Stop()
        {
            try
            {
                if (Server == null)
                    return false;

                Server.Stop();
                Console.WriteLine("WebSocket server stopped");
                return true;
            }
            catch (Exception)
            {
                // Any exception thrown while stopping is reported as false.
                return false;
            }
        }

        /// <summary>
        /// Reads the port from the server object, not from the Port field.
        /// </summary>
        public int GetPort() => 
			this.Server is null ? -1 : this.Server.Port;
        public bool IsSecure() =>
			this.Server is null ? false : this.Server.IsSecure;
        public bool IsListening() =>
			this.Server is null ? false : this.Server.IsListening;
    }
}
