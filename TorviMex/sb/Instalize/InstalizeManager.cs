/*
 * Works out and creates the application's folders. The constructor first records an optional
 * run-from path from the command-line arguments. It then makes sure the roaming AppData
 * Rentetro\TorviMex tree exists, along with its subfolders and the SBCPScripts and Apps folders
 * beside the entry assembly. The getters only build strings and never check the disk; only the two
 * Check methods do. Folder-creation failures come back as false and the constructor ignores them,
 * so bad arguments are the only source of a throw here.
 */
using System;
using System.Windows;
using System.IO;
using System.Reflection;

namespace TorviMex.sb.Instalize
{
    /// <summary>
    /// Builds the per-user folder layout under roaming AppData\Rentetro\TorviMex\ and the script
    /// folders beside the executable. Every folder getter except GetProfileDefaultSession returns a
    /// path ending in a backslash, so callers can append names directly.
    /// </summary>
    public   class InstalizeManager
    {
        /// <summary>
        /// Stays null unless args were given; only GetAplicationFromStartupPath and
        /// GetProfileDefaultSession read it.
        /// </summary>
        string applicationRunFromPath;

        /// <summary>
        /// skipChecker is nullable, and null counts as false, because only an explicit true skips
        /// the existence checks.
        /// </summary>
        public InstalizeManager(string[] args = null, bool? skipChecker = false)
        {
            if (args != null)
            {
                // One argument, or a second one starting with "--", means the first argument is
                // the run-from path. Otherwise the folder of the second argument is used, e.g.
                // "C:\\x\\TorviMex.exe" gives "C:\\x\\". In that case args needs at least two
                // items and args[1] needs a backslash, or this throws.
                applicationRunFromPath = (args.Length == 1 || (args.Length == 2 && args[1].StartsWith("--"))) ? args[0] : args[1].Substring(0, args[1].LastIndexOf('\\')) + "\\";
            }


            // All paths end in CreateStructure. With skipChecker true the else branch still
            // creates Rentetro and TorviMex, which is harmless because CreateDirectory does
            // nothing for existing folders. So skipChecker skips only the checks, not the
            // creation.
            if (skipChecker != true && CheckRentetroIsExist())
            {
                if (CheckDataFolderIsExist())
                {
                    CreateStructure();
                }
                else
                {
                    // Rentetro exists but its TorviMex folder does not, so that folder is made
                    // first.
                    CreateTorviMexFolder();
                    CreateStructure();
                }
            }
            else
            {
                CreateRentetroFolder();
                CreateTorviMexFolder();

                CreateStructure();
            }
        }

        public string GetAppDataPath()
        {
            // GetFolderPath returns the roaming profile folder with no trailing separator, so one
            // is added for the getters built on top of it.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\";
        }

        public string GetPathAplicationRun()
        {
            // Location is the full path of the entry executable. GetDirectoryName strips the file
            // name and the final separator, so the separator is appended again.
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\";
        }
        public string GetProfilerPathAplicationRun()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\profiler\\";
        }
        public string GetScriptFolderSBCP() {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\SBCPScripts\\";
        }
        public string GetScriptFolderApps()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\Apps\\";
        }

        public string GetDataPath()
        {
            return GetRentetroFolderPath() + "TorviMex\\";
        }

        public string GetProfilePath()
        {
            // Same result as GetProfileFolderPath: ...\Rentetro\TorviMex\Profile\.
            return GetProfileFolderPath();
        }

        public string GetRentetroFolderPath()
        {
            return GetAppDataPath() + "Rentetro\\";
        }
        public string GetProfileFolderPath()
        {
            return GetDataPath() + "Profile\\";
        }
        /// <summary>
        /// Resolves to ...\Rentetro\TorviMex\BackUp\Temp\.
        /// </summary>
        public string GetProfileTempFolderPath()
        {
            return GetBackUpFolderPath() + "Temp\\";
        }
        public string GetDataFolderPath()
        {
            return GetDataPath() + "Data\\";
        }
        public string GetLogFolderPath()
        {
            return GetDataPath() + "Log\\";
        }
        public string GetBackUpFolderPath()
        {
            return GetDataPath() + "BackUp\\";
        }
        /// <summary>
        /// Same value as GetDataPath, the TorviMex folder itself, not its Data subfolder.
        /// </summary>
        public string GetSBFolderPath()
        {
            return GetDataPath();
        }

        /// <summary>
        /// Despite the name, this checks the TorviMex folder returned by GetDataPath, not its Data
        /// subfolder.
        /// </summary>
        public bool CheckDataFolderIsExist()
        {
            try
            {
                if (Directory.Exists(GetDataPath()))
                {
                    return true;
                }

                else
                {

                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool CheckRentetroIsExist()
        {
            try
            {
                if (Directory.Exists(GetRentetroFolderPath()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Private, and its result is ignored by the constructor, so a failure here shows up only
        /// later, when the paths are used.
        /// </summary>
        bool CreateRentetroFolder()
        {
            try
            {
                Directory.CreateDirectory(GetAppDataPath() + "Rentetro\\");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        bool CreateTorviMexFolder()
        {
            try
            {
                Directory.CreateDirectory(GetAppDataPath() + "Rentetro\\TorviMex\\");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Stops at the first folder that fails and returns false; folders made before it stay.
        /// TorviMex\ and Temp\ here are created directly inside the data path.
        /// </summary>
        bool CreateStructure()
        {
            try
            {
                string dataPath = GetDataPath();
                // Each Exists check only skips a CreateDirectory call that would do nothing anyway
                // for an existing folder.
                if (!Directory.Exists(dataPath + "Profile\\"))
                {
                    Directory.CreateDirectory(dataPath + "Profile\\");
                }
                if (!Directory.Exists(dataPath + "Data\\"))
                {
                    Directory.CreateDirectory(dataPath + "Data\\");
                }
                if (!Directory.Exists(dataPath + "Log\\"))
                {
                    Directory.CreateDirectory(dataPath + "Log\\");
                }
                if (!Directory.Exists(dataPath + "BackUp\\"))
                {
                    Directory.CreateDirectory(dataPath + "BackUp\\");
                }
                if (!Directory.Exists(dataPath + "TorviMex\\"))
                {
                    Directory.CreateDirectory(dataPath + "TorviMex\\");
                }
                if (!Directory.Exists(dataPath + "Temp\\"))
                {
                    Directory.CreateDirectory(dataPath + "Temp\\");
                }
                // These two folders sit beside the executable, not in AppData. If that folder
                // cannot be written, the method returns false after the AppData folders have
                // already been made.
                if (!Directory.Exists(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\SBCPScripts\\"))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\SBCPScripts\\");
                }
                if (!Directory.Exists(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\Apps\\"))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\Apps\\");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the same value as GetPathAplicationRun, and GetRootPath returns this.
        /// </summary>
        public string GetAplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\";
        }
        public string GetFullAplicationPath()
        {
            // Assumes the executable file is named TorviMex.exe.
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToString() + "\\TorviMex.exe";
        }

        public string GetRootPath()
        {
            return GetAplicationPath();
        }
        public string GetRootPrivatePath()
        {
            // This is based on the executable's folder. ApplicationFolderSB and SBFolderAplication
            // build their Root_Private paths from the working directory instead, so the two agree
            // only when those folders match.
            return GetAplicationPath() + "sb\\Root_Private\\";
        }


        public string GetAplicationStartupPath()
        {
            // Taken from AppContext rather than from the entry assembly's location, which the
            // other application-folder getters use.
            return AppContext.BaseDirectory;
        }

        public string GetCSharpATPIPath()
        {
            return GetAplicationPath() + "sb\\ATPI\\";
        }
        public string GetAplicationFromStartupPath()
        {
            return applicationRunFromPath;
        }

        /// <summary>
        /// With a run-from path of "C:\\x\\", the result is "C:\\x\\Profile\\Default\\Sessions". A
        /// null path, or one without a trailing backslash, as a single argument can be, falls back
        /// to ...\TorviMex\Profile\Default\Sessions. Neither result ends in a backslash.
        /// </summary>
        public string GetProfileDefaultSession()
        {
            if (applicationRunFromPath != null && applicationRunFromPath.EndsWith("\\"))
            {
                return Path.Combine(applicationRunFromPath, "Profile\\Default\\Sessions");
            }
            return Path.Combine(GetProfileFolderPath(), "Default\\Sessions");
        }
    }
}
