/*
 * Builds and parses the JSON messages for a web-console socket link. CreateObject puts the five
 * fields in a dictionary, ToJson serializes that dictionary as indented JSON, and ToObject parses
 * text back into an untyped Json.NET object. Every method turns any exception into a null result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorviMex.sb.SDK.Network
{
    public class WebSocketWebConcoleConstructor
    {
        public dynamic CreateObject(string name, string connection, float veriosn, dynamic dataConnection, string message)
        {
            try
            {
                // Keys are stored exactly as spelled here, including "veriosn", so the receiver
                // must use the same names.
                var result = new Dictionary<dynamic, dynamic>();

                result.Add("name", name);
                result.Add("connection", connection);
                result.Add("veriosn", veriosn);

                result.Add("dataConnection", dataConnection);

                result.Add("message", message);

                return result;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// With message left out, the JSON carries "message": "".
        /// </summary>
        public string ToJson(string name, string connection, float veriosn, dynamic dataConnection, string message = "")
        {
            try
            {
                return JsonConvert.SerializeObject(CreateObject(name, connection, veriosn, dataConnection, message), Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public dynamic ToObject(string data)
        {
            try
            {
                // With no target type, Json.NET returns its own token objects, such as JObject,
                // which are read through dynamic.
                return JsonConvert.DeserializeObject(data);
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
