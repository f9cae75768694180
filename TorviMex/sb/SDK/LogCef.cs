/*
 * Writes debug dumps as numbered .json files in a Log folder, choosing the next number by
 * inspecting the files already there. GenerateFileName finds the highest suffix for a prefix and
 * adds one. SaveToJsonFile serializes an object with indentation, while SaveDataToFile writes a
 * string exactly as given.
 */
using CefSharp;
using LibreHardwareMonitor.Hardware;
using TorviMex.SBWindow;
using TorviMex.sb.SDK.Systems;
using Serilog;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace TorviMex.sb.SDK;

class LogCef
{
    /// <summary>
    /// Writes to the relative folder "Log"; e.g. path "A" gives Log\TorviMex_Debug-A0.json, then
    /// A1.json, A2.json.
    /// </summary>
    public static void SaveToFile(string path, string data)
    {
        // The relative "Log" folder resolves against the process working directory, not the
        // executable's folder. The call does nothing if the folder already exists.
        Directory.CreateDirectory("Log");
        string newFileName = GenerateFileName("TorviMex_Debug" + "-" + path, "Log");
        SaveDataToFile(newFileName, data);
    }

    protected static string GenerateFileName(string prefix, string path)
    {
        int lastIndex = 0;
        string profilePath = path;
        string suffix;

        var files = Directory.GetFiles(profilePath, prefix + "*");
        // Sorting by length and then ordinally puts 10 after 9. For example, A0, A1, A9, A10 are
        // ordered so that the last one is A10, and the next name is A11.
        files = files.OrderBy(file => file.Length).ThenBy(file => file, StringComparer.Ordinal).ToArray();

        if (files != null && files.Length > 0)
        {
            string lastFile = Path.GetFileName(files[files.Length - 1]);
            // Removes the prefix and the five-character ".json". For example,
            // "TorviMex_Debug-A7.json" leaves "7". A matching name with a non-numeric remainder,
            // such as "...-AB0.json", makes int.Parse throw.
            string lastSuffix = lastFile.Substring(prefix.Length, lastFile.Length - prefix.Length - 5);
            lastIndex = int.Parse(lastSuffix);
            suffix = (lastIndex + 1).ToString();
        }
        else
        {
            suffix = "0";
        }

        // Example: with no matching files, the result is Log\TorviMex_Debug-A0.json.
        return Path.Combine(profilePath, $"{prefix}{suffix}.json");
    }

    protected static void SaveToJsonFile(string filePath, object data)
    {
        var json = JsonSerializer.Serialize(data, new JsonSerializerOptions
        {
            WriteIndented = true
        });

        File.WriteAllText(filePath, json);
    }

    protected static void SaveDataToFile(string filePath, string data)
    {
        // WriteAllText overwrites an existing file of the same name, and the text is not checked
        // to be JSON.
        File.WriteAllText(filePath, data);
    }
}
