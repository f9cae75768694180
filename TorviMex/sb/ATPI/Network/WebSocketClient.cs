/*
 * Sends text to, or closes, a WebSocket connection that WebSocketServerHost tracks by client ID.
 * Both methods look up the ID in the host's webSocketClientList and return false when it gives
 * null.
 */
using WebSocketSharp;
using TorviMex.sb.SDK.Network;

namespace TorviMex.sb.ATPI.Network
{
    /// <summary>
    /// Class for Communication via WebSocket.
    /// </summary>
    internal class WebSocketClient
    {
        private readonly WebSocketServerHost WSSH;

        public WebSocketClient(WebSocketServerHost wssh)
        {
            WSSH = wssh;
        }

        /// <summary>
        /// Sends a text message to a WebSocket server as the specified client ID.
        /// </summary>
        /// <param name="ID">The ID of the WebSocket client.</param>
        /// <param name="message">The message to be sent to the WebSocket server.</param>
        /// <returns>True if the message is sent successfully, otherwise False.</returns>
        public bool Send(string ID, string message)
        {
            // Unknown IDs return false without throwing.
            var client = WSSH.webSocketClientList.get(ID);
            if (client == null)
                return false;

            // True means the send was started on the connection; it does not confirm that the peer
            // received it.
            client.WS.Context.WebSocket.Send(message);
            return true;
        }

        /// <summary>
        /// Stops the WebSocket connection identified by the specified ID.
        /// </summary>
        /// <param name="ID">The ID of the WebSocket connection to stop.</param>
        /// <returns>True if the WebSocket connection was successfully stopped; otherwise False.</returns>
        public bool Stop(string ID)
        {
            var client = WSSH.webSocketClientList.get(ID);
            if (client == null)
                return false;

            // Closes this one connection; other clients of the host keep running.
            client.WS.Context.WebSocket.Close();
            return true;
        }

    }
}
