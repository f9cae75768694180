// Stand-in for the NetFwTypeLib Windows Firewall COM interop types (not the real library), so the
// project's code builds and runs without Windows COM. Written from the callers: the built
// FirewallManager (TorviMex/sb/SDK/FireWall) creates the rule and policy objects itself
// through Type.GetTypeFromProgID("HNetCfg.FwRule"/"HNetCfg.FwPolicy2") + Activator and drives them
// as `dynamic`, so the only types it names are these two enums. Their values are the ones the
// Windows Firewall API documents, because they are handed to the COM objects on Windows.

namespace NetFwTypeLib
{
    /// <summary>Direction of the traffic a firewall rule applies to.</summary>
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2,
    }

    /// <summary>Firewall profiles a rule applies to (a bitmask); ALL covers every profile.</summary>
    public enum NET_FW_PROFILE_TYPE2_
    {
        NET_FW_PROFILE2_ALL = 0x7FFFFFFF,
    }
}
