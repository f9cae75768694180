using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace TorviMex.sb.ATPI.Network
{
    /// <summary>
    /// Class for retrieving network information for computer.
    /// </summary>
    internal class NetworkInfo
    {
        /// <summary>
        /// Gets the local IP address of the computer.
        /// </summary>
        /// <returns>The local IP address of the computer.</returns>
        public string GetLocalIPAddress()
        {
            return ""; ;
        }

        /// <summary>
        /// Gets the public IP address of the computer.
        /// </summary>
        /// <returns>The public IP address of the computer.</returns>
        public string GetPublicIPAddress()
        {
            return ""; ;
        }

        /// <summary>
        /// Gets the DNS addresses of the computer.
        /// </summary>
        /// <returns>The DNS addresses of the computer.</returns>
        public string GetDnsAddresses()
        {
            return ""; ;
        }

        /// <summary>
        /// Gets the DHCP (Dynamic Host Configuration Protocol) server of the computer.
        /// </summary>
        /// <returns>The DHCP server of the computer.</returns>
        public string GetDhcpServer()
        {
            return "";
        }

        /// <summary>
        /// Gets the subnet mask of the computer.
        /// </summary>
        /// <returns>The subnet mask of the computer.</returns>
        public string GetSubnetMask()
        {
            return "";
        }

        /// <summary>
        /// Gets the link-local IPv6 address of the computer.
        /// </summary>
        /// <returns>The IPv6 link-local address of the computer.</returns>
        public string GetLinkLocalIPv6()
        {
            return "";
        }

        /// <summary>
        /// Gets the physical (MAC) address of the network adapter of the computer.
        /// </summary>
        /// <returns>The physical (MAC) address of the network adapter of the computer.</returns>
        public string GetPhysicalAddress()
        {
            return "";
        }

        /// <summary>
        /// Gets the default gateway of the computer.
        /// </summary>
        /// <returns>The default gateway of the computer.</returns>
        public string GetDefaultGateway()
        {
            return "";
        }

        /// <summary>
        /// Checks if the network is available.
        /// </summary>
        /// <returns>True if the network is available, false otherwise.</returns>
        public bool IsNetworkAvailable()
        {
            return false;
        }

        /// <summary>
        /// Gets private network information from computer.
        /// </summary>
        /// <returns>Private network information.</returns>
        public string GetPrivateNetworkInfo()
        {
            return null!;
        }
    }
}
