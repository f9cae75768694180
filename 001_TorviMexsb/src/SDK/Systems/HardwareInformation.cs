using System;
using System.Management;

namespace TorviMex.sb.SDK.Systems
{
    /// <summary>
    /// WMI queries that return the first row's value, or "" when the query throws or yields no
    /// rows.
    /// </summary>
    internal class HardwareInformation
    {
        public static string GetMotherboardId()
        {
            string motherboardId = "";

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                foreach (ManagementObject obj in searcher.Get())
                {
                    // "as string" gives null when the property is null, so callers can get null
                    // instead of "".
                    motherboardId = obj["SerialNumber"] as string;
                    // Only the first baseboard is read.
                    break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }

            return motherboardId;
        }

        public static string GetMotherboardUUID()
        {
            string uuid = "";

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct");
                foreach (ManagementObject obj in searcher.Get())
                {
                    uuid = obj["UUID"] as string;
                    break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }

            return uuid;
        }
    }
}
