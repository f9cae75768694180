/*
 * Builds and parses the JSON messages exchanged with the web console. CreateObject packs its
 * arguments into an anonymous object. ToJson parses the connection argument as JSON and copies its
 * connection and veriosn fields into a new message. ToObject returns Newtonsoft's dynamic parse
 * result.
 */
using LibreHardwareMonitor.Hardware;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Principal;

namespace TorviMex.sb.SDK.Network;
public class WebSocketWebConcoleConstructor
{
    public object CreateObject(string name, string connection, float veriosn, object dataConnection, string message)
    {
        return new
        {
            name = name,
            connection = connection,
            dataOnlogin = dataConnection,
            veriosn = veriosn,
            message = message
        };
    }

    public string ToJson(string name, string connection, float veriosn, object dataConnection, string message = "")
    {
        // connection must hold a JSON object's text. Missing fields come through as null, and
        // invalid text throws.
        dynamic data = this.ToObject(connection);

        // An empty message falls back to the parsed one. For example,
        // {"connection":"ws","veriosn":1,"message":"hi"} with message "" yields message "hi".
        return JsonConvert.SerializeObject(
            new
            {
                name = name,
                connection = data.connection,
                dataOnlogin = dataConnection,
                veriosn = data.veriosn,
                message = message.Length == 0 ? data.message : message
            }
            );
    }

    public object ToObject(string data)
    {
        // For object text the dynamic value is a JObject, whose properties can be read by name.
        return JsonConvert.DeserializeObject <dynamic> (data);
    }
}
