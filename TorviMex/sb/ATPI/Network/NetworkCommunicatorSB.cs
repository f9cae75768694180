/*
 * Exposes NetworkCommunicator publicly with every call passed straight through. Each instance owns
 * its own communicator with the default settings: Port 12000, the prefix taken from the machine's
 * own address, and a 200 ms scan timeout. Port, prefix, timeout and ReceivedMessages are not
 * exposed through this wrapper, so those settings cannot change here and received lines cannot be
 * read through it.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace TorviMex.sb.ATPI.Network
{
    /// <summary>
    /// Class for Communication via local network.
    /// </summary>
    public class NetworkCommunicatorSB
    {
        /// <summary>
        /// Created with the instance, so two wrappers have separate listeners and client lists and
        /// would compete for the same port.
        /// </summary>
        private readonly NetworkCommunicator communicator = new NetworkCommunicator();

        /// <summary>
        /// Starts listening on the specified port.
        /// </summary>
        public void StartListening()
        {
            communicator.StartListening();
        }

        /// <summary>
        /// Stops listening and closes the server socket.
        /// </summary>
        public void StopListening()
        {
            communicator.StopListening();
        }

        /// <summary>
        /// Sends a message to the connected clients.
        /// </summary>
        /// <param name="message">The message to send.</param>
        public void SendMessage(string message)
        {
            communicator.SendMessage(message);
        }

        /// <summary>
        /// Asynchronously scans the local network for devices.
        /// </summary>
        /// <returns>A Task representing the asynchronous operation byt list of IP addresses of other devices in the network.</returns>
        public Task<List<string>> ScanLocalNetworkAsync()
        {
            // Returns the inner task directly, which behaves the same as awaiting it.
            return communicator.ScanLocalNetworkAsync();
        }

        /// <summary>
        /// Asynchronously scans the local network for available IPs and scans port 12000.
        /// </summary>
        /// <returns>A Task representing the asynchronous operation and containing a list of available IPs through port 12000.</returns>
        public async Task<List<string>> ScanLocalNetworkPortAsync()
        {
            // Awaiting here adds a state machine but gives the same result and exceptions as
            // returning the task.
            return await communicator.ScanLocalNetworkPortAsync();
        }

        /// <summary>
        /// Scans the local network for IP addresses using multithreading.
        /// </summary>
        /// <returns>A list of available IP addresses on the local network.</returns>
        public List<string> ScanLocalNetworkMultithreaded()
        {
            // Blocks the calling thread until all 254 hosts are checked, so avoid calling it from
            // a UI thread.
            return communicator.ScanLocalNetworkMultithreaded();
        }

        /// <summary>
        /// Scans the local network for IP addresses with port 12000 open using multithreading.
        /// </summary>
        /// <returns>A list of available IP addresses on the local network with the specified port open.</returns>
        public List<string> ScanLocalNetworkPortMultithreaded()
        {
            return communicator.ScanLocalNetworkPortMultithreaded();
        }
    }
}
