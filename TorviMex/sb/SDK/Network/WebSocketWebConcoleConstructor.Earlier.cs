/*
 * Builds console messages from a name, connection text, version, connection data and message;
 * CreateObject and ToObject answer an empty anonymous object, ToJson an empty string.
 */
using Newtonsoft.Json;


namespace TorviMex.sb.SDK.Network
{
    public class WebSocketWebConcoleConstructor
    {
        public object CreateObject(string name, string connection, float veriosn, object dataConnection, string message)
        {
            return new { };
        }

        public string ToJson(string name, string connection, float veriosn, object dataConnection, string message = "")
        {
            return "";
        }

        public object ToObject(string data)
        {
           return new { };
        }
    }
}
