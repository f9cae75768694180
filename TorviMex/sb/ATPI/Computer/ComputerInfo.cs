/*
 * Gathers facts about the local Windows machine from three sources: environment values, WMI
 * queries and registry keys. Every WMI read goes through QueryWmi, which runs one query per call
 * and hands back the chosen property of each row. QueryWmi catches its own failures, so a failed
 * query shows up as an empty or short list, never as an exception. GetWindowsSystemSpec and
 * GetSystemInfos each fill a different subset of the same SystemInfo holder. GetDeviceId hashes
 * hardware identifiers into a fixed-length string that stays the same while the hardware stays the
 * same.
 */
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;
using TorviMex.sb.SDK.Systems;

namespace TorviMex.sb.ATPI.Computer
{
    /// <summary>
    /// Provides information about the computer including system information, installed software, and devices.
    /// </summary>
    internal class ComputerInfo
    {
        /// <summary>
        /// Gets the name of the computer.
        /// </summary>
        /// <returns>The name of the computer.</returns>
        public string ComputerName
        {
            get => Environment.MachineName; }

        /// <summary>
        /// Gets the name of the operating system.
        /// </summary>
        /// <returns>The name of the operating system.</returns>
        public string OperatingSystem
        {
            get => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        }

        /// <summary>
        /// Gets the list of installed software.
        /// </summary>
        /// <returns>The list of installed software.</returns>
        public List<string> InstalledSoftware
        {
            // Each read walks the registry again and returns a new list, so cache the result when
            // it is needed more than once.
            get => ReadUninstallNames();
        }

        /// <summary>
        /// Gets the list of installed devices.
        /// </summary>
        /// <returns>The list of installed devices.</returns>
        public List<string> InstalledDevices
        {
            // Each read runs a new WMI query; a device whose Name is null gives a null entry, and
            // a failed query gives an empty list.
            get => QueryWmi("SELECT Name FROM Win32_PnPEntity", "Name");
        }

        /// <summary>
        /// Retrieves the system information including processor details, graphics card details, RAM amount, and disk details.
        /// </summary>
        /// <returns>A SystemInfo object containing the retrieved system information.</returns>
        public SystemInfo GetSystemInfo()
        {
            // Returns the same result as the static GetWindowsSystemSpec, so it also makes one WMI
            // or registry round trip per field.
            return GetWindowsSystemSpec();
        }
        /// <summary>
        /// Retrieves the name of the system.
        /// </summary>
        /// <returns>The name of the system.</returns>
        public string GetSystemName()
        {
            // Gives the same value as the ComputerName property.
            return Environment.MachineName;
        }

        /// <summary>
        /// Retrieves the username of the current user.
        /// </summary>
        /// <returns>The username of the current user.</returns>
        public string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Retrieves the environment data of the system.
        /// </summary>
        /// <returns>A dictionary containing environment variables and their values.</returns>
        public Dictionary<string, string> GetEnvironmentData()
        {
            // Environment variable names on Windows cannot repeat, so each key is written once,
            // but lookups in this dictionary are case-sensitive.
            Dictionary<string, string> data = new Dictionary<string, string>();
            foreach (System.Collections.DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                // A variable with a null value is kept, with null as its value.
                data[entry.Key.ToString()] = entry.Value?.ToString();
            }
            return data;
        }

        /// <summary>
        /// Retrieves the name of the processor.
        /// </summary>
        /// <returns>The name of the processor.</returns>
        public static string GetProcessorName()
        {
            // Only the first processor row is used, so a multi-socket machine reports one name; no
            // row or a failed query gives an empty string.
            return QueryWmi("SELECT Name FROM Win32_Processor", "Name").FirstOrDefault() ?? "";
        }

        /// <summary>
        /// Retrieves the hardware identifier (HWID) of the system.
        /// </summary>
        /// <returns>The hardware identifier (HWID) of the system.</returns>
        public static string GetDeviceId()
        {
            // The three parts are joined in a fixed order; a null processor ID joins as nothing,
            // so the hash is still computed from the other two parts.
            string hardware = QueryWmi("SELECT ProcessorId FROM Win32_Processor", "ProcessorId").FirstOrDefault()
                + HardwareInformation.GetMotherboardId() + HardwareInformation.GetMotherboardUUID();
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 gives 32 bytes, which ToHexString writes as 64 uppercase hex characters,
                // so equal inputs always give the same identifier.
                return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(hardware)));
            }
        }

        /// <summary>
        /// Retrieves the system information including processor details, graphics card details, RAM amount, and disk details.
        /// </summary>
        /// <returns>A SystemInfo object containing the retrieved system information.</returns>
        public static SystemInfo GetWindowsSystemSpec()
        {
            // TotalPhysicalMemory is in bytes; if parsing fails, memory stays 0, so Memory becomes
            // 0. Example: 17179869184 / 1073741824 = 16, and 8482082816 gives 7.8996…, rounded to
            // 7.9.
            double.TryParse(QueryWmi("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem", "TotalPhysicalMemory").FirstOrDefault(), out double memory);
            // Every field below runs its own query or registry read; any field that cannot be read
            // stays null and does not stop the rest.
            return new SystemInfo
            {
                Manufacturer = QueryWmi("SELECT Manufacturer FROM Win32_ComputerSystem", "Manufacturer").FirstOrDefault(),
                Model = QueryWmi("SELECT Model FROM Win32_ComputerSystem", "Model").FirstOrDefault(),
                Processor = GetProcessorName(),
                // Memory in GB.
                Memory = Math.Round(memory / (1024 * 1024 * 1024), 2),
                ProductName = ReadWindowsVersion("ProductName"),
                ReleaseId = ReadWindowsVersion("ReleaseId"),
                InstallDate = ReadWindowsVersion("InstallDate"),
                CurrentVersion = ReadWindowsVersion("CurrentVersion"),
                SystemType = QueryWmi("SELECT SystemType FROM Win32_ComputerSystem", "SystemType").FirstOrDefault(),
                PointingDevice = QueryWmi("SELECT Name FROM Win32_PointingDevice", "Name").FirstOrDefault()
            };
        }
    
        /// <summary>
        /// Retrieves the system information including processor ID, RAM capacity, graphics card ID, and GUID.
        /// </summary>
        /// <returns>A SystemInfo object containing the retrieved system information.</returns>
        public static SystemInfo GetSystemInfos()
        {
            // Adds up the Capacity of every memory module and counts unparsable values as 0; two
            // modules of 8589934592 bytes total 17179869184, which is 16 after the GiB division.
            double memory = QueryWmi("SELECT Capacity FROM Win32_PhysicalMemory", "Capacity").Sum(c => double.TryParse(c, out double value) ? value : 0);
            // Only four fields are filled here; Processor holds the ProcessorId rather than the
            // processor name, and Manufacturer, Model and the Windows fields stay null.
            return new SystemInfo
            {
                Processor = QueryWmi("SELECT ProcessorId FROM Win32_Processor", "ProcessorId").FirstOrDefault(),
                Memory = Math.Round(memory / (1024 * 1024 * 1024), 2),
                GraphicsCardId = QueryWmi("SELECT PNPDeviceID FROM Win32_VideoController", "PNPDeviceID").FirstOrDefault(),
                Guid = HardwareInformation.GetMotherboardUUID()
            };
        }

        /// <summary>
        /// Values of one property over all rows of a WMI query; an empty list when WMI is missing or the query throws.
        /// </summary>
        private static List<string> QueryWmi(string query, string property)
        {
            List<string> values = new List<string>();
            try
            {
                // A new searcher is made and disposed on each call, so callers that need several
                // properties pay for several queries.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        // One entry per returned row; a property whose value is null is added as
                        // null rather than skipped.
                        values.Add(obj[property]?.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before an exception stay in the list, so a failure partway through
                // returns a partial result.
                Console.WriteLine("Exception: " + ex.Message);
            }
            return values;
        }

        /// <summary>
        /// A value from HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion, or null when it can't be read.
        /// </summary>
        private static string ReadWindowsVersion(string name)
        {
            try
            {
                // GetValue returns null when the key or the value is absent, and the ?. turns that
                // into a null string instead of throwing.
                return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", name, null)?.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Display names of the programs listed under the Uninstall keys of the registry (64- and 32-bit).
        /// </summary>
        private static List<string> ReadUninstallNames()
        {
            List<string> names = new List<string>();
            try
            {
                // Both the native and the WOW6432Node Uninstall keys are read, and nothing removes
                // duplicates, so a program listed under both keys appears twice.
                foreach (string keyPath in new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall" })
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
                    {
                        // A missing key, such as the WOW6432Node one on a 32-bit system, is
                        // skipped without error.
                        if (key == null) continue;
                        foreach (string subKeyName in key.GetSubKeyNames())
                        {
                            using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                            {
                                // The as cast skips entries whose DisplayName is missing or is not
                                // a string, and empty names are dropped too.
                                string name = subKey?.GetValue("DisplayName") as string;
                                if (!string.IsNullOrEmpty(name)) names.Add(name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One exception ends the whole walk, but the names found before it are still
                // returned.
                Console.WriteLine("Exception: " + ex.Message);
            }
            return names;
        }
    }

    /// <summary>
    /// Holder for hardware and Windows details. No property has a default, so unset strings stay
    /// null and Memory stays 0.
    /// </summary>
    public class SystemInfo
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// Holds the processor name when filled by GetWindowsSystemSpec, but the ProcessorId when
        /// filled by GetSystemInfos.
        /// </summary>
        public string Processor { get; set; }
        /// <summary>
        /// Gibibytes rounded to two decimals.
        /// </summary>
        public double Memory { get; set; }

        public string ProductName { get; set; }
        public string ReleaseId { get; set; }
        public string InstallDate { get; set; }
        public string CurrentVersion { get; set; }

        public string SystemType { get; set; }
        public string PointingDevice { get; set; }

        /// <summary>
        /// Only GetSystemInfos sets GraphicsCardId and Guid; GetWindowsSystemSpec leaves them null.
        /// </summary>
        public string GraphicsCardId { get; set; }
        public string Guid { get; set; }
    }
}
