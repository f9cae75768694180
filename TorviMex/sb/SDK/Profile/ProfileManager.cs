/*
 * Keeps a registry of profile folders and tracks which one is active. The constructor resolves the
 * current profile folder from the install folder, the package metadata or a config fallback, then
 * loads the registry from ps.json in the main profile folder. ProfileManager holds paths in its
 * own case-sensitive set and also in the ProfileStorage list, which compares case-insensitively.
 * It writes the set and the recent list back to ps.json after registering a new profile, removing
 * one or activating one. Activating a profile puts it at the front of the recent list and writes
 * its start time into the profile folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;

namespace TorviMex.sb.SDK.Profile
{
    public class ProfileManager : ProfileStorage
    {
        private readonly string _basePath = "%AppData%/Roaming/Rentetro/TorviMex/Profile";
        private readonly HashSet<string> _profiles = new();
        private readonly List<string> _recentProfiles = new();
        private string _ProfilePath = "";
        private const string ProfileDataFileName = "ps.json";
        
        public ProfileManager(TorviMexStartupInformation startupInformation, PackageManager packageManager, InstalizeManager instalize)
        {
            // _basePath must be set before LoadProfiles runs at the end, because ps.json is read
            // from and written to this folder, not _ProfilePath.
            _basePath = instalize.GetProfileFolderPath();
            string loadedProfile = "";
            if (packageManager.PackageFileExists())
            {
                dynamic package = packageManager.ParsePackageFileFromJson(true);
                if (package != null &&
                    package?.metadata?.profilePath != null)
                {
                    loadedProfile = package.metadata.profilePath;
                }

                // A profilePath that is not an existing directory is taken as relative to the
                // config folder, so "work" becomes ConfigPath\work.
                if (!Directory.Exists(loadedProfile))
                {
                    loadedProfile = startupInformation.GetConfigPath() + "\\" + loadedProfile;
                }
            }

            if (startupInformation.IsMainPath())
            {
                _ProfilePath = instalize.GetProfileFolderPath();
            }
            else
            {
                _ProfilePath = loadedProfile;
            }

            // Whichever source was chosen, a folder that does not exist falls back to the config
            // folder's profile subfolder, and that folder is not created here.
            if (!Directory.Exists(_ProfilePath))
            {
                _ProfilePath = startupInformation.GetConfigPath() + "\\profile\\";
            }

            LoadProfiles();
        }
        public bool IsMainProfile()
        {
            // Both paths go through GetFullPath so that relative segments are resolved before the
            // case-insensitive compare.
            return string.Equals(Path.GetFullPath(_ProfilePath), Path.GetFullPath(_basePath), 
                StringComparison.OrdinalIgnoreCase);
        }

        public string GetProfileFolder()
        {
            // The profile folder itself, with or without a trailing separator in the path.
            return Path.TrimEndingDirectorySeparator(_ProfilePath);
        }

        public string GetMainProfilePath()
        {
            return _basePath;
        }

        public int GetProfileCount()
        {
            return ProfileCount;
        }

        public bool FindProfileByPath(string path)
        {
            return ProfileExists(path);
        }

        public void SetProfileUnused(string path)
        {
            // This removes the path only from the base list. ProfileCount and FindProfileByPath
            // then drop it, while _profiles, ps.json and SetActiveProfile still know it.
            base.SetProfileUnused(path);
        }

        public event Action<string> OnProfileChanged;
        public string ActiveProfile { get; private set; }

        public void SetActiveProfile(string profilePath)
        {
            // Only paths in _profiles are accepted, and that set is filled only through AddProfile
            // or ImportProfile (or ps.json at start), so SetActiveProfile does nothing for an unregistered path.
            // Failing either check leaves ActiveProfile and the event untouched.
            if (_profiles.Contains(profilePath) && ValidateProfile(profilePath))
            {
                // The event fires before the recent list and startTime.txt are written, so a
                // handler sees the new ActiveProfile but the old recent order.
                ActiveProfile = profilePath;
                OnProfileChanged?.Invoke(profilePath);
                AddToRecentProfiles(profilePath);
                SaveProfileStartTime(profilePath);
            }
        }

        public string GetActiveProfile()
        {
            return ActiveProfile;
        }
        

        public bool ValidateProfile(string path)
        {
            // A folder counts as a valid profile only when it holds both ps.json and a Data
            // subfolder.
            var dataFile = Path.Combine(path, ProfileDataFileName);
            var dataFolder = Path.Combine(path, "Data");
            
            return File.Exists(dataFile) && Directory.Exists(dataFolder);
        }

        public void RemoveProfile(string path)
        {
            if (_profiles.Contains(path))
            {
                _profiles.Remove(path);
                _recentProfiles.Remove(path);
                // The case-insensitive base entry is cleared too, and then the folder and
                // everything under it is deleted before the registry is saved.
                base.SetProfileUnused(path);
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                
                SaveProfiles();
            }
        }

        public void ExportProfile(string profilePath, string exportPath)
        {
            if (ValidateProfile(profilePath))
            {
                // The archive is named after the folder's last segment, so C:\p\work exported to
                // D:\out gives D:\out\work.zip. CreateFromDirectory throws if that file already
                // exists.
                var zipPath = Path.Combine(exportPath, 
                    Path.GetFileName(profilePath) + ".zip");
                ZipFile.CreateFromDirectory(profilePath, zipPath);
            }
        }

        public void ImportProfile(string importPath, string destinationPath)
        {
            // The extension check is case-sensitive, so a .ZIP file is ignored. Importing
            // D:\b\work.zip into E:\p extracts to E:\p\work and registers that folder without
            // calling ValidateProfile.
            if (File.Exists(importPath) && importPath.EndsWith(".zip"))
            {
                var targetDir = Path.Combine(destinationPath, 
                    Path.GetFileNameWithoutExtension(importPath));
                ZipFile.ExtractToDirectory(importPath, targetDir);
                AddProfile(targetDir);
            }
        }

        /// <summary>
        /// This hides ProfileStorage.AddProfile and fills both _profiles and the base list, which
        /// ProfileCount and ProfileExists read.
        /// </summary>
        public void AddProfile(string profilePath)
        {
            // The base call runs first and dedupes case-insensitively, while the set check below
            // is case-sensitive. Two paths that differ only in case therefore make one base entry
            // but two set entries.
            base.AddProfile(profilePath);
            if (!_profiles.Contains(profilePath))
            {
                _profiles.Add(profilePath);
                SaveProfiles();
            }
        }

        private void SaveProfileStartTime(string profilePath)
        {
            // This file is overwritten on every activation with the local time in the round-trip
            // "O" format.
            File.WriteAllText(Path.Combine(profilePath, "startTime.txt"), 
                DateTime.Now.ToString("O"));
        }

        private void NotifyProfileChange(string profilePath)
        {
            OnProfileChanged?.Invoke(profilePath);
        }
        
        

        private void AddToRecentProfiles(string path)
        {
            // The path moves to the front and at most five entries are kept. With [A,B,C,D,E],
            // activating C gives [C,A,B,D,E]. Activating F grows the list to six, and RemoveAt(5)
            // drops E, giving [F,A,B,C,D].
            if (_recentProfiles.Contains(path))
            {
                _recentProfiles.Remove(path);
            }
            
            _recentProfiles.Insert(0, path);
            if (_recentProfiles.Count > 5)
            {
                _recentProfiles.RemoveAt(5);
            }
            SaveProfiles();
        }

        public List<string> GetRecentProfiles()
        {
            // A copy is returned so callers cannot reorder or trim the stored list.
            return new List<string>(_recentProfiles);
        }

        private void SaveProfiles()
        {
            // The anonymous type's property names match ProfileData, which LoadProfiles
            // deserializes, so the file round-trips.
            var data = new { Profiles = _profiles.ToList(), RecentProfiles = _recentProfiles };
            var json = JsonSerializer.Serialize(data);
            File.WriteAllText(Path.Combine(_basePath, ProfileDataFileName), json);
        }

        private void LoadProfiles()
        {
            var dataFile = Path.Combine(_basePath, ProfileDataFileName);
            if (File.Exists(dataFile))
            {
                var json = File.ReadAllText(dataFile);
                var data = JsonSerializer.Deserialize<ProfileData>(json);
                if (data != null)
                {
                    // Entries go into both the set and the base list so that ProfileCount and
                    // ProfileExists reflect the loaded registry.
                    _profiles.UnionWith(data.Profiles);
                    data.Profiles.ForEach(base.AddProfile);
                    _recentProfiles.AddRange(data.RecentProfiles);
                }
            }
        }

        private class ProfileData
        {
            public List<string> Profiles { get; set; } = new();
            public List<string> RecentProfiles { get; set; } = new();
        }
    }

    /// <summary>
    /// Holds profile paths in a private list where every lookup, insert and removal compares
    /// ordinally while ignoring case. Since AddProfile is its only way in, the list never holds two
    /// paths that differ only in case.
    /// </summary>
    public class ProfileStorage
    {
        public int ProfileCount => profiles.Count;

        public List<string> GetProfilesList()
        {
            return new List<string>(profiles);
        }

        public bool ProfileExists(string path)
        {
            return profiles.Any(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
        }

        public void AddProfile(string path)
        {
            if (!ProfileExists(path)) profiles.Add(path);
        }
        public void SetProfileUnused(string path)
        {
            // Every case-insensitive match is removed, and a path that is not present leaves the
            // list unchanged.
            profiles.RemoveAll(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
        }

        private List<string> profiles = new List<string>();
    }
}
