/*
 * Bridges a WebSocketSharp server session to an embedded CefSharp browser by turning each client's
 * open, message and close events into JavaScript calls on the page. Every session is recorded in a
 * client list under its session ID. Each handler looks up that record and wraps it, with an event
 * kind and the Version number, into a JSON envelope for the page's TorviMex.WebSocketMessageHandle
 * functions. The close handler reads the record before removing it.
 */
using CefSharp;
using TorviMex.SBWindow.Browser.HWND;
using TorviMex.sb.SDK.Information;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;

namespace TorviMex.sb.SDK.Network
{
    public class WebSocketServers : WebSocketSharp.Server.WebSocketBehavior
    {
        public CefSharpHwndHost Browser;
        public WebSocketClientList webSocketClientList;

        public float Version = 1.0f;
        public WebSocketWebConcoleConstructor webSocketWebConcoleConstructor = new WebSocketWebConcoleConstructor();

        public WebSocketServers(CefSharpHwndHost browser, WebSocketClientList wscl)
        {
            Browser = browser;
            webSocketClientList = wscl;

            Browser.browser.EvaluateScriptAsync($"console.error('Browser WSS');");
        }
        protected override async void OnOpen()
        {
            Browser.browser.EvaluateScriptAsync($"console.error('Browser WSS Client {{{ID}}} connected.');");

            Guid newGuid = Guid.NewGuid();

            
            // Registers the session under its ID with a new GUID, the client's IP, port, an
            // "address:port" string, address family and this behavior, so later handlers can look
            // the client up by ID.
            this.webSocketClientList.Add(ID, newGuid.ToString(), Context.UserEndPoint.Address.ToString(), Context.UserEndPoint.Port.ToString(), Context.UserEndPoint.Address.ToString() + ":" + Context.UserEndPoint.Port.ToString(), Context.UserEndPoint.AddressFamily.ToString(),  this);


            var wscl = WebSocketClientListAbstract.ConvertToJson(webSocketClientList.get(ID));
            
            // The "NEW" envelope is both sent back to the connecting client and passed to the
            // page's open handler.
            string js = webSocketWebConcoleConstructor.ToJson("TorviMex", "NEW", Version,wscl);

            Send(js);

            // Serializing the JSON text again makes it a quoted, escaped string literal that can
            // sit inside the script call as one argument.
            Browser.browser.EvaluateScriptAsync($"TorviMex.WebSocketMessageHandle.open({JsonSerializer.Serialize(js)})");


        }
        protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
        {
            try
            {

                var wscl = WebSocketClientListAbstract.ConvertToJson(webSocketClientList.get(ID));

                string js = webSocketWebConcoleConstructor.ToJson("TorviMex", "MESSAGE", Version, wscl,e.Data);

                Browser.browser.EvaluateScriptAsync($"TorviMex.WebSocketMessageHandle.handle({JsonSerializer.Serialize(js.ToString())})");



            } catch (Exception ex)
            {
                // Failures while relaying a message raise an alert instead of propagating out of
                // the handler.
                AlertManager.Error(ex.Message.ToString(), "Error");
            }
        }
        protected override void OnClose(WebSocketSharp.CloseEventArgs e)
        {
            Console.WriteLine($"Client {ID} disconnected");

            // The record is read before Remove below, so the "END" envelope still carries the
            // client's details.
            var wscl = WebSocketClientListAbstract.ConvertToJson(webSocketClientList.get(ID));
            string js = webSocketWebConcoleConstructor.ToJson("TorviMex", "END", Version, wscl);

            Browser.browser.EvaluateScriptAsync($"TorviMex.WebSocketMessageHandle.close({JsonSerializer.Serialize(js)})");

            this.webSocketClientList.Remove(ID);

            
        }

        /// <summary>
        /// Returns false instead of throwing when serialization or sending fails.
        /// </summary>
        public bool SendJson(dynamic data)
        {
            try
            {
                string str = JsonSerializer.Serialize(data);
                base.Send(str);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null if the lookup or serialization throws.
        /// </summary>
        protected string getDataList(string ID)
        {
            try
            {

                return JsonSerializer.Serialize(webSocketClientList.get(ID));

            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
