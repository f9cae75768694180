/*
 * Public variant whose listen, stop and send methods are empty. Its async port scan has no await
 * and completes synchronously with null.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace TorviMex.sb.ATPI.Network
{
    public class NetworkCommunicatorSB
    {
        public void StartListening() { }
        public void StopListening() { }
        public void SendMessage(string message) { }
        public async Task<List<string>> ScanLocalNetworkPortAsync()
        {
            return null;

        }
    }
}
