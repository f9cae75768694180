/*
 * Declares a computer description class and a settable SystemInfo holder for hardware and Windows
 * version fields. ComputerInfo's name, operating system and software and device list properties
 * are get-only, and no constructor assigns them, so they stay null. Each of its methods returns
 * null without reading anything from the system.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace TorviMex.sb.ATPI.Computer
{
    internal class ComputerInfo
    {

        public string ComputerName { get; }
        public string OperatingSystem { get; }
        public List<string> InstalledSoftware { get; }
        public List<string> InstalledDevices { get; }
        public SystemInfo GetSystemInfo()
        {
            return null;
        }

        public string GetSystemName()
        {

            return null;
        }

        public string GetUserName()
        {

            return null;
        }

        public Dictionary<string, string> GetEnvironmentData()
        {

            return null;
        }

        /// <summary>
        /// GetProcessorName, GetDeviceId, GetWindowsSystemSpec and GetSystemInfos are static, so
        /// they need no ComputerInfo instance, yet each of them returns null.
        /// </summary>
        public static string GetProcessorName()
        {

            return null;
        }

        public static string GetDeviceId()
        {
            return null;
        }
        public static SystemInfo GetWindowsSystemSpec()
        {
            return null;
        }
        public static SystemInfo GetSystemInfos()
        {
            return null;
        }
    }
    public class SystemInfo
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Processor { get; set; }
        public double Memory { get; set; }

        public string ProductName { get; set; }
        public string ReleaseId { get; set; }
        public string InstallDate { get; set; }
        public string CurrentVersion { get; set; }

        public string SystemType { get; set; }
        public string PointingDevice { get; set; }
    }
}
