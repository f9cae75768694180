/*
 * WebSocketSharp behavior for one WebSocket session. The library's server creates an instance per
 * session and calls OnOpen when it starts, OnMessage for each incoming message and OnClose at its
 * end. Each instance carries a browser reference, a client list, a version number and a builder
 * for console messages.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using CefSharp;
using CefSharp.Wpf;
using WebSocketSharp;
using WebSocketSharp.Server;
using static TorviMex.SBWindow;
using Newtonsoft.Json.Linq;

using Newtonsoft.Json;
using TorviMex.sb.SDK.Network;
using Microsoft.VisualBasic;


namespace TorviMex.sb.SDK.Network
{
    public class WebSocketServers : WebSocketBehavior
    {
        public ChromiumWebBrowser Browser;
        /// <summary>
        /// An instance field, so every session gets its own new list and sessions do not share
        /// client records through it.
        /// </summary>
        public WebSocketClientList webSocketClientList = new WebSocketClientList();
        public float Version = 2.0f;
        public WebSocketWebConcoleConstructor webSocketWebConcoleConstructor = new WebSocketWebConcoleConstructor();



        protected override async void OnOpen()
        {
           
        }


        protected override void OnMessage(MessageEventArgs e)
        {
      
        }

        protected override void OnClose(CloseEventArgs e)
        {
       
        }


        // Funkcja wysyłania obiektu za pomocą WebSocket
        public bool SendJson(object data)
        {
            // Any exception raised inside the try is turned into a false result instead of
            // reaching the caller.
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        protected string getDataList(string ID)
        {
            return " ";
        }
    }
}
