/*
 * Per-connection WebSocket behaviour. On open it registers the session with a key from
 * GenerateToken(32) and broadcasts the new count to all sessions. It then sends this client a
 * Connect JSON message with its key, browser details and the connection list, and passes that
 * message to Global.WebConcoles once it is sent. Incoming messages go to Global.WebConcoles as
 * they arrive; on close the session leaves the list and a disconnect notice is broadcast.
 * webSocketClientList must be set before any session opens.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorviMex.Data;
using TorviMex.sb.InternalAPEX.V2.EJScript.Global;
using TorviMex.sb.InternalAPEX.V2.EJScript.Global.Class;
using TorviMex.SBWindow.Browser.HWND;
using System;
using System.Collections.Generic;
using System.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace TorviMex.sb.SDK.Network
{
    public class WebSocketServers : WebSocketBehavior
    {
        //hold data ordo or commands
        public CefSharpHwndHost Browser;
        /// <summary>
        /// One list object shared across sessions lets each connect message list every client.
        /// </summary>
        public WebSocketClientList webSocketClientList;
        public float Version;
        public WebSocketWebConcoleConstructor webSocketWebConcoleConstructor;

        protected override async void OnOpen()
        {
            // Made per connection and sent only to this client; in the list sent out, other
            // clients' entries leave it out.
            string cryptoKey = randomizerString.GenerateToken(32);

            // Registered before the broadcast, so the count sent includes the new client: 3 when
            // two were already connected.
            this.webSocketClientList.Add(
                this.ID,
                cryptoKey,
                this.Context.UserEndPoint.Address.ToString(),
                this.Context.UserEndPoint.Port.ToString(),
                $"{this.Context.UserEndPoint.Address.ToString()}:{this.Context.UserEndPoint.Port.ToString()}",
                $"client {this.ID}",
                this
            );

            // Send a message to all clients that a new client has connected
            this.Sessions.Broadcast($"A new client has connected: {this.ID} : {this.webSocketClientList.Count()}");

            // Other sessions add and remove entries on their own threads, so the list is copied under
            // its lock.
            List<WebSocketClientListAbstract> clients;
            lock (this.webSocketClientList) clients = this.webSocketClientList.WebSocketClients?.ToList();

            // Built through ToJson with Global.Version. In ListConnections, this client's own
            // entry goes through ConvertToJson with its cryptoKey, and every other entry is
            // rebuilt without one.
            string jsonData = new WebSocketWebConcoleConstructor().ToJson("Connect", this.ID,Global.Version, new {
                ID = this.ID,
                CryptoKey = cryptoKey,

                Browser = new {
                    Status = Page.WebVersion,
                    Infomartion = new {
                        PROFILER_NAME = Page.PROFILER_NAME,
                        ADDRESS_BAR = Page.ADDRESS_BAR,
                        WEB_BROWSER_APEXSB_EJS_V2 = Page.WEB_BROWSER_APEXSB_EJS_V2,
                        WEB_VERSION = Page.WEB_VERSION
                    }
                },

                ListConnections = clients?.Select(x => x.ID == this.ID
                    ? (object)WebSocketClientListAbstract.ConvertToJson(x)
                    : (object)new {
                        id = x.ID,
                        name = x.Name,
                        ip = x.IP,
                        port = x.PORT,
                        ipport = x.IPPORT
                    })
            });

            // The callback gets true once the send completes, and only then is the message passed
            // to WebConcoles. A failed send is not passed on.
            this.SendAsync(jsonData, async (bool status) => {
                if (status) {
                    Global.WebConcoles(this.ID,this.Context.ToString(), jsonData);
                }
            });
        }

        // Handle incoming messages from clients
        protected override void OnMessage(MessageEventArgs e)
        {
            // The raw text is forwarded with the session ID and the context text, and nothing here
            // replies.
            Global.WebConcoles(this.ID, this.Context.ToString(), e.Data);
            return;
        }

        // Handle client disconnections
        protected override void OnClose(CloseEventArgs e)
        {
            // Remove the client from the list
            this.webSocketClientList.Remove(this.ID);

            // Send a message to all clients that a client has disconnected
            this.Sessions.Broadcast($"A client has disconnected: {this.ID}");
        }

        public bool SendJson(object data) {
            // Sends data.ToString() without waiting and returns false either way. An anonymous
            // object goes out in its { a = 1 } ToString form, not as JSON.
            this.SendAsync(data.ToString(), null);
            return false;
        }

        protected string getDataList(string ID) {
            // Returns empty text for any ID.
            return "";
        }
    }
}
