/*
 * Saves and loads the application's data file, torvimex.dat, in the data folder given by
 * InstalizeManager. Saving passes the string to SaveManager unchanged. Loading returns the raw
 * text, or parses it as JSON and turns it into plain dictionaries, lists and values for the page.
 * Every call builds a new InstalizeManager and SaveManager, so no state is kept between calls.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using TorviMex.sb.Instalize;
using TorviMex.sb.Save;
using TorviMex.sb.SDK.IO;
using System.CodeDom;
using System.Linq;

namespace TorviMex.sb.ATPI.Save
{
    /// <summary>
    /// Manages saving and loading of TorviMex application data.
    /// </summary>
    internal class SBSaveDataManager
    {
        /// <summary>
        /// The name SaveManager uses inside the data folder; Manager builds the full path from it.
        /// </summary>
        private const string FileName = "torvimex.dat";

        /// <summary>
        /// The data file lives in the data folder of InstalizeManager, whose constructor creates the folders if missing.
        /// </summary>
        private SaveManager Manager(out string filePath)
        {
            InstalizeManager instalizeManager = new InstalizeManager();
            // Joined by plain string concatenation, so this matches the file SaveManager writes
            // only if GetDataFolderPath ends with a path separator.
            filePath = instalizeManager.GetDataFolderPath() + FileName;
            return new SaveManager(instalizeManager.GetSBFolderPath(), instalizeManager.GetDataFolderPath());
        }

        /// <summary>
        /// Saves JSON data to the torvimex.dat file.
        /// </summary>
        /// <param name="data">JSON data to be saved.</param>
        /// <returns>True if the data is successfully saved; otherwise, false.</returns>
        public bool SaveSBdata(string data)
        {
            // Returns whatever SaveManager.Save reports; the text is not checked for valid JSON
            // here.
            return Manager(out _).Save(FileName, data);
        }

        /// <summary>
        /// Retrieves and processes TorviMex data from the specified file.
        /// </summary>
        /// <returns>An object containing elements of application paths with the highest copy count.</returns>
        public object GetSBdata()
        {
            string raw = GetSBdataRaw();
            if (raw == null)
            {
                return null;
            }
            try
            {
                // Text that is not valid JSON throws JsonException, which gives null, the same
                // result as a missing file.
                return ToObject(JToken.Parse(raw));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// Turns the parsed JSON into dictionaries, lists and plain values, which the page receives as its own objects.
        /// </summary>
        private static object ToObject(JToken token)
        {
            // Example: {"a":[1,"x"],"b":null} becomes a dictionary whose "a" is a list of 1 (as
            // long) and "x", and whose "b" is null.
            switch (token.Type)
            {
                case JTokenType.Object:
                    return token.Children<JProperty>().ToDictionary(p => p.Name, p => ToObject(p.Value));
                case JTokenType.Array:
                    return token.Select(ToObject).ToList();
                default:
                    // Numbers, strings, booleans and null arrive here as JValue; Newtonsoft reads
                    // whole numbers as long and fractions as double.
                    return ((JValue)token).Value;
            }
        }

        /// <summary>
        /// Gets the raw content of the TorviMex data file (torvimex.dat).
        /// </summary>
        /// <returns>Returns the raw content of the data file if it exists, otherwise returns null.</returns>
        public string GetSBdataRaw()
        {
            SaveManager saveManager = Manager(out string filePath);
            // Returns null when the file does not exist, so callers can tell "nothing saved" apart
            // from saved text.
            return Paths.FileExists(filePath) ? saveManager.GetRaw(FileName) : null;
        }
    }
}
