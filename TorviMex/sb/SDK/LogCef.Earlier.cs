using System;
using System.IO;
using System.Net.WebSockets;
using System.Text.Json;

namespace TorviMex.sb.SDK
{
    /// <summary>
    /// The <c>LogCef</c> class provides methods for logging and managing log data for the CefSharp browser.
    /// You can call the static <c>SaveToFile</c> method with a specific file path (e.g., <c>path</c>).
    /// The log data is categorized by its target folder (e.g., <c>Browser</c>, <c>DevTools</c>, etc.).
    /// </summary>
    class LogCef
    {
        /// <summary>
        /// Handles the provided log data for the specified path.<br />
        /// Eg. Browser, DevTools, etc.. 
        /// </summary>
        public static void SaveToFile(string path, string data)
        {
            // Get target folder from path
            var targetFolder = Path.GetFileName(path);
            Console.WriteLine("Save to file: " +path);
            // Organize data storage by folders
            switch (targetFolder)
            {
                // Path.GetFileName takes the last segment, so "logs/Browser" matches but
                // "logs/Browser/" gives an empty name and goes to default; matching is
                // case-sensitive.
                case "Browser":
                    break;
                case "DevTools":
                    break;
                case "Logger":
                    break;
                default:
                    // Unknown folder names are only reported on the console; no exception is
                    // raised.
                    Console.WriteLine($"Unknown folder: {targetFolder}");
                    break;
            }
        }

        /// <summary>
        /// Generates a file name with the specified prefix and the current timestamp.<br />
        /// </summary>
        protected static string GenerateFileName(string prefix, string path)
        {
            // Joins with "/" without checking for a trailing separator, so "logs/" gives
            // "logs//prefix_...". The stamp is local time with 14 digits and second resolution, so
            // two calls with one prefix in the same second give the same name.
            var fullpath = path + $"/{prefix}_{DateTime.Now:yyyyMMddHHmmss}";
            Console.WriteLine("Generate file name: " +fullpath);
            return fullpath;
        }

        /// <summary>
        /// Handles the provided data for a JSON file at the specified file path.<br />
        /// </summary>
        protected static void SaveToJsonFile(string filePath, object data)
        {
            Console.WriteLine("Save to Json file: " + filePath);
        }

        /// <summary>
        /// Handles the provided data for a specified file path.<br />
        /// </summary>
        protected static void SaveDataToFile(string filePath, string data)
        {
            // Log the file path and data for debugging
            Console.WriteLine("Save to file: " + filePath);
        }
    }
}
