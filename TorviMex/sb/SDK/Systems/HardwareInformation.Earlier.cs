using System;

namespace TorviMex.sb.SDK.Systems
{
    internal class HardwareInformation
    {
        public static string GetMotherboardId()
        {
            // Reads an environment variable, not the hardware, and returns null when SERIAL is
            // unset.
            var motherboardIdObj = System.Environment.GetEnvironmentVariable("SERIAL");
            return motherboardIdObj;
        }
        public static string GetMotherboardUUID()
        {
            // Also comes from the environment, and is null when UUID is unset.
            var motherboardublicUUID = System.Environment.GetEnvironmentVariable("UUID");
            return motherboardublicUUID;
        }
    }
}
