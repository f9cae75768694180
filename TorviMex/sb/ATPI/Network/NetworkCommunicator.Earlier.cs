/*
 * Gathers network messaging and scanning on one class: listen control, sending, local network and
 * port scans, TCP and UDP sends to an IP and port, and static port-in-use checks. Every body is
 * either empty or returns a fixed value: null for the scans and false for both port checks.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace TorviMex.sb.ATPI.Network
{
    internal class NetworkCommunicator
    {




        public void StartListening() { }


        public void StopListening() { }

        public void SendMessage(string message)
        {

        }
        /// <summary>
        /// Both scan methods are marked async but contain no await, so they run synchronously and
        /// complete with null.
        /// </summary>
        public async Task<List<string>> ScanLocalNetworkAsync()
        {
            return null;
        }
        public async Task<List<string>> ScanLocalNetworkPortAsync()
        {
            return null;
        }
        public List<string> ScanLocalNetworkMultithreaded()
        {
            return null;
        }
        public List<string> ScanLocalNetworkPortMultithreaded()
        {
            return null;
        }
        public void SendTcpMessageToIp(string ipAddress, int port, string message)
        {
        }

        public void SendUdpMessageToIp(string ipAddress, int port, string message)
        {
        }

        public static bool IsTcpPortInUse(int port)
        {
            return false;
        }
        public static bool IsUdpPortInUse(int port)
        {
            return false;
        }
    }
}
