/*
 * Adds program rules to Windows Firewall through its COM interface. Each method creates the policy
 * and a new rule object by class ID, fills in action, program path, profiles, name, protocol and
 * direction, then adds the rule to the policy's Rules collection. The inbound method makes a block
 * rule and the outbound method an allow rule. Both return false on any exception, including a lack
 * of rights to change firewall rules, so the reason is not passed on.
 */
using System;
using System.Runtime.Versioning;
using NetFwTypeLib;

namespace TorviMex.sb.SDK.FireWall
{
    internal class FirewallManager
    {
        public bool AddInboundFirewallRule(string executablePath, string ruleName)
        {
            try
            {
                // The policy's Rules collection receives the rule only after every property below
                // is set.
                var firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("E2B3C97B-9B30-4D22-BCC0-949CB0DCE537")));
                var firewallRule = (INetFwRule)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("2C5BC43E-3369-4C33-AB0C-BE9469677AFC")));

                // Blocks inbound traffic for this program only; the outbound method sets Allow
                // instead.
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                // The description uses the running AppDomain's friendly name, not executablePath.
                firewallRule.Description = "Blocks outgoing connections for "+AppDomain.CurrentDomain.FriendlyName;
                // The rule matches only the executable at this full path.
                firewallRule.ApplicationName = executablePath;
                firewallRule.Enabled = true;
                firewallRule.Grouping = "@firewallapi.dll,-23255";
                // Profiles is a bit mask; OR-ing domain, private and public makes the rule apply
                // on every network type.
                firewallRule.Profiles = (int)(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN |
                                              NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE |
                                              NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC);

                // Nothing here looks for an existing rule named ruleName before adding, so each
                // call adds a new rule.
                firewallRule.Name = ruleName;
                // 256 is the library's any-protocol value, so the rule covers TCP, UDP and every
                // other protocol.
                firewallRule.Protocol = 256;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;

                // The rule takes effect when added. An exception here, such as access denied, ends
                // in the false below.
                firewallPolicy.Rules.Add(firewallRule);
                return true;
            } catch (Exception e) {
                return false;
            }
        }

        public bool AddOutboundFirewallRule(string executablePath, string ruleName)
        {
            try
            {
                var firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("E2B3C97B-9B30-4D22-BCC0-949CB0DCE537")));
                var firewallRule = (INetFwRule)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("2C5BC43E-3369-4C33-AB0C-BE9469677AFC")));

                // Allows outbound traffic; every other field is set as in the inbound rule.
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                firewallRule.Description = "Blocks outgoing connections for " + AppDomain.CurrentDomain.FriendlyName;
                firewallRule.ApplicationName = executablePath;
                firewallRule.Enabled = true;
                firewallRule.Grouping = "@firewallapi.dll,-23255";
                firewallRule.Profiles = (int)(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN |
                                              NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE |
                                              NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC);

                firewallRule.Name = ruleName;
                firewallRule.Protocol = 256;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;

                firewallPolicy.Rules.Add(firewallRule);
                return true;
            }
            catch (Exception e){
                return false;
            }
        }
    }
}
