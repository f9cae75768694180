/*
 * Keeps the list of WebSocket session entries and a JSON-ready view of one entry. WebSocketServers
 * adds an entry on connect, passing itself as WS. It removes the entry by session ID on close and
 * counts entries for its connect broadcast.
 */
using System.CodeDom;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;

namespace TorviMex.sb.SDK.Network {
    /// <summary>
    /// Registry of connected WebSocket sessions keyed by session ID. The backing list is created
    /// lazily on the first Add, so every reader treats a null list as empty. Sessions run on their
    /// own threads, so each method holds the lock of this instance, and a reader of WebSocketClients
    /// takes it too.
    /// </summary>
    public class WebSocketClientList {
        /// <summary>
        /// Entries keep insertion order, and Remove and the lookups act on the first entry whose ID
        /// matches.
        /// </summary>
        public List<WebSocketClientListAbstract> WebSocketClients;

        /// <summary>
        /// Synchronized locks on this instance for the whole call, the same lock that lock(list)
        /// takes in a reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Add(string ID,string CryptoKey,string IP,string PORT,string IPPORT,string Name,WebSocketServers WS) {
            // Add does not check for an existing ID, so adding the same ID twice keeps two
            // entries.
            if (this.WebSocketClients == null) {
                this.WebSocketClients = new List<WebSocketClientListAbstract>();
            }

            WebSocketClientListAbstract webSocketClientListAbstract = new WebSocketClientListAbstract();

            webSocketClientListAbstract.ID = ID;
            webSocketClientListAbstract.CryptoKey = CryptoKey;
            webSocketClientListAbstract.Name = Name;
            webSocketClientListAbstract.IP = IP;
            webSocketClientListAbstract.PORT = PORT;
            webSocketClientListAbstract.IPPORT = IPPORT;
            webSocketClientListAbstract.WS = WS;

            // Returns true for every call, duplicates included.
            this.WebSocketClients.Add(webSocketClientListAbstract);
            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Remove(string ID) {
            if (this.WebSocketClients == null) {
                return false;
            }

            // Stops at the first match, so with duplicate IDs one Remove leaves the later entries
            // in place.
            for (var i = 0; i < this.WebSocketClients.Count; i++)
            {
                if (this.WebSocketClients[i].ID == ID)
                {
                    this.WebSocketClients.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Contains(string ID) {
            if (this.WebSocketClients == null) {
                return false;
            }
            // Exists and Find compare IDs with ==, an ordinal, case-sensitive string test.
            return this.WebSocketClients.Exists(x => x.ID == ID);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public WebSocketClientListAbstract get(string ID) {
            if (this.WebSocketClients == null) {
                return null;
            }
            // Null when no entry has this ID.
            return this.WebSocketClients.Find(x => x.ID == ID);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int Count() {
            if (this.WebSocketClients == null) {
                return 0;
            }
            return this.WebSocketClients.Count;
        }

    }

    public class WebSocketClientListAbstract {
        public string ID{ get; set; }
        public string Name { get; set; }
        public string CryptoKey { get; set; }
        public string IP { get; set; }
        public string PORT { get; set; }
        public string IPPORT { get; set; }
        public WebSocketServers WS { get; set; }

        /// <summary>
        /// A null entry throws. The returned object leaves out WS, so serializing it does not walk
        /// into the live session object.
        /// </summary>
        public static dynamic ConvertToJson(WebSocketClientListAbstract data) {
            return new {
                id = data.ID,
                name = data.Name,
                cryptoKey = data.CryptoKey,
                ip = data.IP,
                port = data.PORT,
                ipport = data.IPPORT
            };
        }
    }
}
