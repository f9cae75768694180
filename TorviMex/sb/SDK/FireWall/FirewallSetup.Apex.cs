using System;
using System.Runtime.Versioning;

namespace TorviMex.sb.SDK.FireWall
{
    /// <summary>
    /// Adds an inbound block rule and an outbound allow rule for the running program, by its full path.
    /// </summary>
    internal class FirewallSetup
    {
        public bool Setup()
        {
            try
            {
                const string ruleNameInbound = "TorviMexRuleInbound";
                const string ruleNameOutbound = "TorviMexRuleOutbound";
                // The firewall matches full paths only.
                string executablePath = Environment.ProcessPath;

                var firewallManager = new FirewallManager();

                // A rule that was not added (e.g. without administrator rights) ends Setup with false.
                if (!firewallManager.AddInboundFirewallRule(executablePath, ruleNameInbound)) return false;
                Console.WriteLine("Firewall rule (Inbound) added successfully.");

                if (!firewallManager.AddOutboundFirewallRule(executablePath, ruleNameOutbound)) return false;
                Console.WriteLine("Firewall rule (Outbound) added successfully.");

                return true;
            } catch(Exception e) {
                return false;
            }
        }
    }
}
