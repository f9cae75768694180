/*
 * Holds WebSocket client records in a public list of WebSocketClientListAbstract entries. Count
 * reads that list's size, while Add and Remove answer true, Contains answers false and get answers
 * null without reading the list.
 */
using System;
using System.Collections.Generic;
using WebSocketSharp;



namespace TorviMex.sb.SDK.Network
{
    /// <summary>
    /// The class <c>WebSocketClientList</c> holds the list of WebSocket clients (<c>WebSocketClientListAbstract</c>).<br />
    /// </summary>
    public class WebSocketClientList
    {
       public List<WebSocketClientListAbstract> WebSocketClients = new List<WebSocketClientListAbstract>();

        

        public bool Add(String ID, String CryptoKey,String IP,String PORT,String IPPORT, String Name, WebSocketServers WS)
        {
            return true;
        }

        public bool Remove(String ID)
        {
            return true;
        }

        public bool Contains(String ID)
        {
            return false;
        }

        public WebSocketClientListAbstract? get(String ID)
        {
            return null;
        }

        /// <summary>
        /// Reads WebSocketClients.Count directly, so entries placed into the public list from
        /// outside are counted too.
        /// </summary>
        public int Count()
        {
            return WebSocketClients.Count;
        }
    }
}
