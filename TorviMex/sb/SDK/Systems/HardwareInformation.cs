/*
 * Reads hardware identifiers through WMI: the baseboard serial number from Win32_BaseBoard and the
 * UUID from Win32_ComputerSystemProduct. Each query uses only the first returned object. A failed
 * query returns an empty string, and a null or non-string property returns null.
 */
using System;
using System.Management;

namespace TorviMex.sb.SDK.Systems
{
    internal class HardwareInformation
    {
        public static string GetMotherboardId()
        {
            string motherboardId = "";

            try
            {
                using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                using ManagementObjectCollection boards = searcher.Get();
                foreach (ManagementObject obj in boards)
                {
                    // The as cast yields null instead of throwing when the value is missing or not
                    // a string.
                    motherboardId = obj["SerialNumber"] as string;
                    // The break keeps only the first board.
                    break;
                }
            }
            catch (Exception ex)
            {
                // The exception is printed to the console and swallowed, so callers see the
                // initial "" value.
                Console.WriteLine("Exception: " + ex.Message);
            }

            return motherboardId;
        }

        public static string GetMotherboardUUID()
        {
            string uuid = "";

            try
            {
                using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct");
                using ManagementObjectCollection products = searcher.Get();
                foreach (ManagementObject obj in products)
                {
                    // The break below keeps the first product entry. With no entries, the result
                    // stays "".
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
