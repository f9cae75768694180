/*
 * Reads network facts about this machine, mostly from interfaces that are up and not loopback,
 * through GetActiveInterfaces and GetUnicastAddresses. Each getter takes the first match in the
 * order the OS lists interfaces and returns "" when there is none. The public IP address is the
 * one value that needs the network: it is fetched over HTTP from a service whose address comes
 * from an environment variable.
 */
using System.Net;
using System.Net.Http;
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
        /// Address of the service that answers with the caller's public IP address as plain text,
        /// set with the TORVIMEX_PUBLIC_IP_URL environment variable. Empty: no service to ask.
        /// </summary>
        public static string PublicIPServiceUrl { get; set; } = Environment.GetEnvironmentVariable("TORVIMEX_PUBLIC_IP_URL") ?? "";

        /// <summary>
        /// Gets the local IP address of the computer.
        /// </summary>
        /// <returns>The local IP address of the computer.</returns>
        public string GetLocalIPAddress()
        {
            // First IPv4 address of the first active interface; no IPv4 address gives "".
            return GetUnicastAddresses().FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString() ?? "";
        }

        /// <summary>
        /// Gets the public IP address of the computer.
        /// </summary>
        /// <returns>The public IP address of the computer.</returns>
        public string GetPublicIPAddress()
        {
            // No service configured means no request at all and an empty result.
            if (string.IsNullOrEmpty(PublicIPServiceUrl)) return "";
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                // Blocks for up to 10 seconds; network errors and timeouts are not caught and
                // reach the caller. Trim removes a trailing newline from the reply.
                return client.GetStringAsync(PublicIPServiceUrl).GetAwaiter().GetResult().Trim();
            }
        }

        /// <summary>
        /// Gets the DNS addresses of the computer.
        /// </summary>
        /// <returns>The DNS addresses of the computer.</returns>
        public string GetDnsAddresses()
        {
            return string.Join(", ", GetActiveInterfaces().SelectMany(n => n.GetIPProperties().DnsAddresses).Select(a => a.ToString()).Distinct());
        }

        /// <summary>
        /// Gets the DHCP (Dynamic Host Configuration Protocol) server of the computer.
        /// </summary>
        /// <returns>The DHCP server of the computer.</returns>
        public string GetDhcpServer()
        {
            // Only the first DHCP server found is returned; an interface with a static address
            // adds none.
            return GetActiveInterfaces().SelectMany(n => n.GetIPProperties().DhcpServerAddresses).FirstOrDefault()?.ToString() ?? "";
        }

        /// <summary>
        /// Gets the subnet mask of the computer.
        /// </summary>
        /// <returns>The subnet mask of the computer.</returns>
        public string GetSubnetMask()
        {
            return GetUnicastAddresses().FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork)?.IPv4Mask.ToString() ?? "";
        }

        /// <summary>
        /// Gets the link-local IPv6 address of the computer.
        /// </summary>
        /// <returns>The IPv6 link-local address of the computer.</returns>
        public string GetLinkLocalIPv6()
        {
            // Link-local addresses are the fe80::/10 ones; the text may end with a zone index such
            // as "%12".
            return GetUnicastAddresses().FirstOrDefault(a => a.Address.IsIPv6LinkLocal)?.Address.ToString() ?? "";
        }

        /// <summary>
        /// Gets the physical (MAC) address of the network adapter of the computer.
        /// </summary>
        /// <returns>The physical (MAC) address of the network adapter of the computer.</returns>
        public string GetPhysicalAddress()
        {
            // PhysicalAddress.ToString gives twelve hex digits with no separators; interfaces
            // without a MAC give "" and are skipped.
            return GetActiveInterfaces().Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(a => a != "") ?? "";
        }

        /// <summary>
        /// Gets the default gateway of the computer.
        /// </summary>
        /// <returns>The default gateway of the computer.</returns>
        public string GetDefaultGateway()
        {
            return GetActiveInterfaces().SelectMany(n => n.GetIPProperties().GatewayAddresses).Select(g => g.Address)
                .FirstOrDefault(a => a != null && !a.Equals(IPAddress.Any))?.ToString() ?? "";
        }

        /// <summary>
        /// Checks if the network is available.
        /// </summary>
        /// <returns>True if the network is available, false otherwise.</returns>
        public bool IsNetworkAvailable()
        {
            // Asks the OS rather than the interfaces filtered here, so it can differ from whether
            // the getters above find anything.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Gets private network information from computer.
        /// </summary>
        /// <returns>Private network information.</returns>
        public string GetPrivateNetworkInfo()
        {
            // One line per network interface, loopback included: name, type, status and its addresses.
            return string.Join(Environment.NewLine, NetworkInterface.GetAllNetworkInterfaces().Select(n =>
                $"{n.Name} ({n.NetworkInterfaceType}, {n.OperationalStatus}): " + string.Join(", ", n.GetIPProperties().UnicastAddresses.Select(a => a.Address.ToString()))));
        }

        /// <summary>
        /// Network interfaces that are up, without the loopback.
        /// </summary>
        private static IEnumerable<NetworkInterface> GetActiveInterfaces()
        {
            // Enumerates again on every call, so each getter sees the interface state at the
            // moment it runs.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        private static IEnumerable<UnicastIPAddressInformation> GetUnicastAddresses()
        {
            // Flattens the unicast addresses of every active interface, in interface order.
            return GetActiveInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses);
        }
    }
}
