/*
 * Adds Windows Firewall rules through the HNetCfg COM classes, using late-bound dynamic calls. A
 * FwRule object is created and given a name, program path, direction, enabled state and all
 * profiles, then added to the FwPolicy2 rule collection. The inbound and outbound methods differ
 * only in direction and in where they report. Every failure path returns false instead of
 * throwing.
 */
using System;
using NetFwTypeLib;
using Logging = TorviMex.sb.SDK.Debugger;

namespace TorviMex.sb.SDK.FireWall;

class FirewallManager
{
    public bool AddInboundFirewallRule(string executablePath, string ruleName)
    {
        try
        {
            // GetTypeFromProgID returns null instead of throwing when the COM class is not
            // registered.
            Type? firewallType = Type.GetTypeFromProgID("HNetCfg.FwRule");

            if (firewallType == null)
            {
                Logging.Log("Firewall type not found.");
                return false;
            }

            // The dynamic type lets the COM properties be set by name. NetFwTypeLib supplies the
            // enum constants assigned below.
            dynamic? firewallRule = Activator.CreateInstance(firewallType);

            if (firewallRule == null)
            {
                Logging.Log("Firewall type not actived.");
                return false;
            }

            firewallRule.Name = ruleName;
            firewallRule.ApplicationName = executablePath;
            firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
            firewallRule.Enabled = true;
            // Profiles takes an int bitmask. The ALL value applies the rule on domain, private and
            // public networks.
            firewallRule.Profiles = (int)NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL;

            // If this ProgID lookup returned null, CreateInstance would throw
            // ArgumentNullException, and the catch block would turn that into false.
            dynamic? firewallPolicy = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));

            if (firewallPolicy == null)
            {
                Logging.Log("Firewall policy type not actived.");
                return false;
            }

            // Changing firewall policy requires an elevated process. Without elevation this COM
            // call throws, and the method returns false.
            firewallPolicy.Rules.Add(firewallRule);

            Logging.Log("Firewall rule added successfully.");

            return true;

        }
        catch (Exception ex)
        {

            // Logging is an alias for Debugger, so this message appears only when debug output is
            // enabled.
            Logging.Log("Failed to add firewall rule: " + ex.Message);
            return false;
        }
    }

    public bool AddOutboundFirewallRule(string executablePath, string ruleName)
    {
        try
        {
            Type? firewallType = Type.GetTypeFromProgID("HNetCfg.FwRule");

            if (firewallType == null)
            {
                Logging.Log("Firewall type not found.");
                return false;
            }

            dynamic? firewallRule = Activator.CreateInstance(firewallType);

            if (firewallRule == null)
            {
                Logging.Log("Firewall type not actived.");
                return false;
            }

            firewallRule.Name = ruleName;
            firewallRule.ApplicationName = executablePath;
            // Identical to the inbound rule except that traffic leaving the program is matched.
            firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
            firewallRule.Enabled = true;
            firewallRule.Profiles = (int)NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL;

            dynamic? firewallPolicy = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                
            if (firewallPolicy == null)
            {
                Logging.Log("Firewall policy type not actived.");
                return false;
            }

            firewallPolicy.Rules.Add(firewallRule);

            // Unlike the inbound method, success and failure here are written straight to the
            // console regardless of the debug flag.
            Console.WriteLine("Firewall rule added successfully.");

            return true;

        }
        catch (Exception ex)
        {

            Console.WriteLine("Failed to add firewall rule: " + ex.Message);
            return false;
        }
    }
}
