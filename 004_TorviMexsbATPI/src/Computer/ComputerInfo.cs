using TorviMex.sb.ATPI.WindowAplication.Abstract;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;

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
            get; }

        /// <summary>
        /// Gets the name of the operating system.
        /// </summary>
        /// <returns>The name of the operating system.</returns>
        public string OperatingSystem
        {
            get;
        }

        /// <summary>
        /// Gets the list of installed software.
        /// </summary>
        /// <returns>The list of installed software.</returns>
        public List<string> InstalledSoftware
        {
            get;
        }

        /// <summary>
        /// Gets the list of installed devices.
        /// </summary>
        /// <returns>The list of installed devices.</returns>
        public List<string> InstalledDevices
        {
            get;
        }

        /// <summary>
        /// Retrieves the system information including processor details, graphics card details, RAM amount, and disk details.
        /// </summary>
        /// <returns>A SystemInfo object containing the retrieved system information.</returns>
        public SystemInfo GetSystemInfo()
        {
            return null;
        }
        /// <summary>
        /// Retrieves the name of the system.
        /// </summary>
        /// <returns>The name of the system.</returns>
        public string GetSystemName()
        {
            return null;
        }

        /// <summary>
        /// Retrieves the username of the current user.
        /// </summary>
        /// <returns>The username of the current user.</returns>
        public string GetUserName()
        {
            return null;
        }

        /// <summary>
        /// Retrieves the environment data of the system.
        /// </summary>
        /// <returns>A dictionary containing environment variables and their values.</returns>
        public Dictionary<string, string> GetEnvironmentData()
        {
            return null;
        }

        /// <summary>
        /// Retrieves the name of the processor.
        /// </summary>
        /// <returns>The name of the processor.</returns>
        public static string GetProcessorName()
        {
            return null;
        }

        /// <summary>
        /// Retrieves the hardware identifier (HWID) of the system.
        /// </summary>
        /// <returns>The hardware identifier (HWID) of the system.</returns>
        public static string GetDeviceId()
        {
            return null;
        }

        /// <summary>
        /// Retrieves the system information including processor details, graphics card details, RAM amount, and disk details.
        /// </summary>
        /// <returns>A SystemInfo object containing the retrieved system information.</returns>
        public static SystemInfo GetWindowsSystemSpec()
        {
            return null;
        }
    
        /// <summary>
        /// Retrieves the system information including processor ID, RAM capacity, graphics card ID, and GUID.
        /// </summary>
        /// <returns>A SystemInfo object containing the retrieved system information.</returns>
        public static SystemInfo GetSystemInfos()
        {
            return null;
        }
    }
}
