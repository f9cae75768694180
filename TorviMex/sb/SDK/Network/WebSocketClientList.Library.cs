/*
 * In-memory registry of connected WebSocket clients, keyed by an ID string and searched linearly.
 * Each entry keeps address strings, a key field, a name and the owning WebSocketServers session.
 * WebSocketServers adds an entry when a connection opens and removes it when it closes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorviMex.sb.SDK.Network;

public class WebSocketClientList
{
    public List<WebSocketClientListAbstract> WebSocketClients = new List<WebSocketClientListAbstract>();

    /// <summary>
    /// An existing ID is not re-added and keeps its earlier data. The result is true either way, so
    /// callers cannot tell an insert from a no-op.
    /// </summary>
    public bool Add(string ID, string CryptoKey, string IP, string PORT, string IPPORT, string Name, WebSocketServers WS)
    {
        if (!this.Contains(ID))
        {
            this.WebSocketClients.Add(new WebSocketClientListAbstract()
            {
                ID = ID,
                CryptoKey = CryptoKey,
                IP = IP,
                PORT = PORT,
                IPPORT = IPPORT,
                Name = Name,
                WS = WS
            });
            return true;
        }
        else
        {
            return true;
        }
    }

    public bool Remove(string ID)
    {
        if(this.Contains(ID))
        {
            // Contains and get each walk the list. List.Remove then drops the first entry equal to
            // the one found.
            this.WebSocketClients.Remove(this.get(ID));
            return true;
        }

        return false;
    }

    public bool Contains(string ID) 
    {   
        foreach(var client in WebSocketClients)
        {
            // The == comparison on strings is ordinal and case-sensitive.
            if (client.ID == ID)
            {
                return true;
            }
        }

        return false;
    }
    public WebSocketClientListAbstract get(string ID)
    {
        foreach (var client in WebSocketClients)
        {
            if (client.ID == ID)
            {
                return client;
            }
        }

        // Returns null when no entry has the ID; callers handle this with ?.
        return null;
    }

    public int Count()
    {
        return this.WebSocketClients.Count;
    }
}

/// <summary>
/// One client record. All address fields are strings, so a port such as "8080" is stored as text.
/// </summary>
public class WebSocketClientListAbstract
{
    public string ID { get; set; }
    public string Name { get; set; }
    public string CryptoKey { get; set; }
    public string IP { get; set; }
    public string PORT { get; set; }
    public string IPPORT { get; set; }
    [JsonIgnore]
    public WebSocketServers WS { get; set; }

    /// <summary>
    /// Returns a JSON string typed as object, without WS; null input serializes to "null".
    /// </summary>
    public static object ConvertToJson(WebSocketClientListAbstract data)
    {
        // Because the return type is object, callers must treat the result as a string, for
        // example when interpolating it.
        return JsonConvert.SerializeObject(data);
    }
}
