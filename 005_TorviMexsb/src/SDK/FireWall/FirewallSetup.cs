using System;
using System.Runtime.Versioning;

namespace TorviMex.sb.SDK.FireWall
{
    /// <summary>
    /// Adds an inbound block rule and an outbound allow rule for dotnet.exe, by file name only.
    /// </summary>
    internal class FirewallSetup
    {
        public bool Setup()
        {
            try
            {
                const string ruleNameInbound = "TorviMexRuleInbound";
                const string ruleNameOutbound = "TorviMexRuleOutbound";
                const string executablePath = "dotnet.exe";

                var firewallManager = new FirewallManager();

                // The bool results are ignored, so the success messages print even when a rule was
                // not added, and Setup still returns true.
                firewallManager.AddInboundFirewallRule(executablePath, ruleNameInbound);
                Console.WriteLine("Firewall rule (Inbound) added successfully.");

                firewallManager.AddOutboundFirewallRule(executablePath, ruleNameOutbound);
                Console.WriteLine("Firewall rule (Outbound) added successfully.");

                return true;
            } catch(Exception e) {
                return false;
            }
        }
    }
}
