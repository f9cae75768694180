/*
 * Wraps a payload in the envelope described below, either as an object (CreateObject) or as a JSON
 * string (ToJson), and turns JSON text back into a dynamic object. When Assert returns true for
 * Global.ErrorConnection being non-null, err holds Global.ErrorConnection; otherwise err is the
 * text err_notset. Any exception yields an error403 envelope whose dataConnection is the exception
 * as a JSON string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.information;
using System;

namespace TorviMex.sb.SDK.Network
{
    public class WebSocketWebConcoleConstructor
    {
        // { name, connection, veriosn, dataConnection : {
            // err* if have err is notnull
            // data array data or null
            // port Port
            // message information message
        // }}

        public object CreateObject(string name, string connection, float veriosn,object dataConnection,string message)
        {
            try
            {
                // Only Assert's bool return picks the branch; any reporting it does happens inside
                // ExceptionSBManager.
                if (ExceptionSBManager.Assert(Global.ErrorConnection != null, "ex_connection", $"Global vaarible error is not null\n")) {
                    // The caller's payload is nested under data, one level down: {err, port, data:
                    // {ID, ...}, message}.
                    dataConnection = new
                    {
                        err = Global.ErrorConnection,
                        port = Global.WebSocketPort,
                        data = dataConnection,
                        message = message
                    };

                    return new
                    {
                        name = name,
                        connection = connection,
                        veriosn = veriosn,
                        dataConnection = dataConnection
                    };
                }

                // This branch lists err, data, port, message, unlike the others; the order matters
                // only once the object is serialized.
                dataConnection = new {
                    err = "err_notset",
                    data = dataConnection,
                    port = Global.WebSocketPort,
                    message = message
                };

                return new
                {
                    name = name,
                    connection = connection,
                    veriosn = veriosn,
                    dataConnection = dataConnection
                };
            }
            catch (Exception e) {
                // dataConnection here is a string, not an object, so a reader finds text where the
                // normal envelope has nested fields.
                return new
                {
                    name = "error403",
                    connection = connection,
                    veriosn = veriosn,
                    dataConnection = JsonConvert.SerializeObject(e)
                };
            }
        }

        /// <summary>
        /// message defaults to empty text, and name, connection and veriosn go to the top level
        /// unchanged.
        /// </summary>
        public string ToJson(string name, string connection, float veriosn,object dataConnection,string message = "")
        {
            try {
                if (ExceptionSBManager.Assert(Global.ErrorConnection != null, "ex_connection", $"Global vaarible error is not null"))
                {
                    dataConnection = new
                    {
                        err = Global.ErrorConnection,
                        port = Global.WebSocketPort,
                        data = dataConnection,
                        message = message
                    };

                    // Json.NET writes anonymous-type properties in declaration order: name,
                    // connection, veriosn, dataConnection.
                    return JsonConvert.SerializeObject(new
                    {
                        name = name,
                        connection = connection,
                        veriosn = veriosn,
                        dataConnection = dataConnection
                    });
                }

                dataConnection = new
                {
                    err = "err_notset",
                    port = Global.WebSocketPort,
                    data = dataConnection,
                    message = message
                };

                return JsonConvert.SerializeObject(new
                {
                    name = name,
                    connection = connection,
                    veriosn = veriosn,
                    dataConnection = dataConnection
                });
            }  catch (Exception e) {
                // The exception is serialized twice: first to a string, then that string is
                // escaped again inside the outer JSON.
                return JsonConvert.SerializeObject(new {
                    name = "error403",
                    connection = connection,
                    veriosn = veriosn,
                    dataConnection = JsonConvert.SerializeObject(e)
                });
            }
        }

        public dynamic ToObject(string data)
        {
            // With no target type, a JSON object comes back as a JObject. Invalid JSON throws
            // here, outside any try.
            return JsonConvert.DeserializeObject(data);
        }
    }
}
