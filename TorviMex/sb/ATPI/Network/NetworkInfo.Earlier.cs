/*
 * Looks up network details: the local and public IP, DNS, DHCP, subnet mask, link-local IPv6,
 * physical address and default gateway. Each of these lookups returns null as written.
 * IsNetworkAvailable returns true regardless of connectivity, so any caller that uses it as a
 * guard always proceeds.
 */
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace TorviMex.sb.ATPI.Network
{
    internal class NetworkInfo
    {
        public string GetLocalIPAddress()
        {
            return null;
        }

        public string GetPublicIPAddress()
        {
            return null;
        }

        public string GetDnsAddresses()
        {
            return null;
        }

        public string GetDhcpServer()
        {
            return null;
        }

        public string GetSubnetMask()
        {
            return null;
        }
        public string GetLinkLocalIPv6()
        {
            return null;
        }

        public string GetPhysicalAddress()
        {
            return null;
        }
        public string GetDefaultGateway()
        {
            return null;
        }

        public bool IsNetworkAvailable()
        {
            return true;
        }

        public string GetPrivateNetworkInfo()
        {
            return null;
        }
    }
}
