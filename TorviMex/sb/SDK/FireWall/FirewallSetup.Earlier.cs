/*
 * Exposes Setup, which answers true to report success.
 */
namespace TorviMex.sb.SDK.FireWall
{
    class FirewallSetup
    {
        public bool Setup()
        {

            return true;
        }
    }
}
