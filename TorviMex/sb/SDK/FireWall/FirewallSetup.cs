using System;
using System.IO;

namespace TorviMex.sb.SDK.FireWall;

class FirewallSetup
{
    /// <summary>
    /// Adds both directions under one rule name; if the inbound call fails, &amp;&amp; skips the
    /// outbound one.
    /// </summary>
    public bool Setup()
    {

        // File path and rule name to be added to the firewall
        string filePath = @"C:\Path\To\FileToAdd.exe";
        string ruleName = "My Firewall Rule";

        // Check if file exists
        if (!File.Exists(filePath))
        {
            Console.WriteLine("File does not exist.");
            return false;
        }

        // Add file to firewall
        FirewallManager firewallManager = new FirewallManager();
        return firewallManager.AddInboundFirewallRule(filePath, ruleName)
            && firewallManager.AddOutboundFirewallRule(filePath, ruleName);
    }
}
