using System.Net.NetworkInformation;

namespace TorviMex.sb.SDK.FireWall
{
    /// <summary>
    /// Firewall Genereten by ¨TorviMex FireWall 
    /// </summary>
    class FirewallManager
    {
        
        // Dodaj regułę dla połączeń przychodzących
        public bool AddInboundFirewallRule(string executablePath, string ruleName)
        {
            return true;
        }

        // Dodaj regułę dla połączeń wychodzących
        public bool AddOutboundFirewallRule(string executablePath, string ruleName)
        {
            return true;
            }
        }
}
