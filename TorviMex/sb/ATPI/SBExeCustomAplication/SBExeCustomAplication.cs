/*
 * Decides whether the file path given at startup names a TorviMex content file, an existing file
 * ending in ".sbe". If so, it can also tell whether that content's folder is already registered
 * among the profiles in ps.json, and can read the content's package.json. Each check reads the
 * disk again on every call.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Package;

namespace TorviMex.sb.ATPI.SBExeCustomAplication
{
    /// <summary>
    /// Provides methods for checking and handling custom applications in TorviMex.
    /// This class allows checking if an application is custom, whether it's a new application, 
    /// and retrieving the package associated with the application based on the file path.
    /// </summary>
    internal class SBExeCustomAplication
    {
        /// <summary>
        /// Gets or sets the file path for the application.
        /// </summary>
        public string Path { get; set; }

        /// <param name="path">The file path given as the second command-line argument ("" when there is none).</param>
        public SBExeCustomAplication(string path)
        {
            // Stored as given; the checks below treat "" as no content file.
            Path = path;
        }

        /// <summary>
        /// Checks if the application is a custom application by validating the file path.
        /// </summary>
        /// <returns>True if the application is custom, false otherwise.</returns>
        public bool isCustom()
        {
            // The same rule as TorviMexStartupInformation: an existing ".sbe" content file.
            return File.Exists(Path) && Path.ToLower().Trim().EndsWith(".sbe");
        }

        /// <summary>
        /// Checks if the application file is new and has not been registered in TorviMex yet.
        /// </summary>
        /// <returns>True if the application is new, false otherwise.</returns>
        public bool isNewApp()
        {
            // Anything that is not a content file is never reported as new.
            if (!isCustom()) return false;
            // The profiles registered in TorviMex are listed in ps.json of the main profile folder
            // (ProfileManager); the application is known when one of them lies in its folder.
            string profileData = System.IO.Path.Combine(new InstalizeManager(null, false).GetProfileFolderPath(), "ps.json");
            // With no profile list yet, every content file counts as new.
            if (!File.Exists(profileData)) return true;
            // Example: "D:\Apps\Demo\main.sbe" gives the folder "D:\Apps\Demo", which is compared
            // with each profile path in ps.json.
            string appFolder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path));
            using (JsonDocument data = JsonDocument.Parse(File.ReadAllText(profileData)))
            {
                // New when "Profiles" is missing or when no profile path starts with the content's
                // folder, ignoring case.
                return !data.RootElement.TryGetProperty("Profiles", out JsonElement profiles)
                    || !profiles.EnumerateArray().Any(p => (p.GetString() ?? "").StartsWith(appFolder, System.StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Retrieves the package information of a custom application based on its file path.
        /// </summary>
        /// <returns>The package information as a string if the application is custom; otherwise, null.</returns>
        public string getPackage()
        {
            // Null for anything that is not a content file, the same value as a missing package.
            if (!isCustom()) return null;
            // package.json is looked for in the same folder as the .sbe file.
            return new PackageManager(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)), "package.json")).GetPackageFileContent();
        }
    }
}
