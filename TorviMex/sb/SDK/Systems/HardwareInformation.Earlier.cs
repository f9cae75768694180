/*
 * Returns the SERIAL and UUID environment variables as motherboard identifiers; each method gives
 * null when its variable is not set.
 */
using System;

namespace TorviMex.sb.SDK.Systems
{
    internal class HardwareInformation
    {
        public static string GetMotherboardId()
        {
            return System.Environment.GetEnvironmentVariable("SERIAL");
        }
        public static string GetMotherboardUUID()
        {
            return System.Environment.GetEnvironmentVariable("UUID");
        }
    }
}
