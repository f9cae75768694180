using System;
using WebSocketSharp;



namespace TorviMex.sb.SDK.Network
{
    /// <summary>
    /// The class <c>WebSocketClientListAbstract</c> represents the Uniform Resource Identifier.<br />
    /// Identifiers are stored in a database for easy access.<br />
    /// The name of the object must not be left blank when creating it.<br />
    /// </summary>
    public class WebSocketClientListAbstract
    {
        public String? ID { get;set; }
        public String? Name { get; set; }
        public String? CryptoKey { get; set; }
        public String? IP { get; set; }
        public String? PORT { get; set; }
        /// <summary>
        /// IPPORT is stored apart from IP and PORT, and nothing keeps the three in step.
        /// </summary>
        public String? IPPORT { get; set; }
        public WebSocketServers? WS { get; set; }
        /// <summary>
        /// Converts a Uniform Resource Identifier to a Json object.
        /// </summary>
        public static object ConvertToJson(WebSocketClientListAbstract data)
        {
           
            return null;
        }
    }
}
