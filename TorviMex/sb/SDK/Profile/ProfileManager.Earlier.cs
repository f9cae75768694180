/*
 * Manages profile paths on top of ProfileStorage. Its constructor takes startup information, a
 * package manager and an installer manager without storing any of them. IsMainProfile checks
 * whether a folder exists at the main profile path with a backslash appended.
 */
using Newtonsoft.Json;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;


namespace TorviMex.sb.SDK.Profile
{
    public class ProfileManager : ProfileStorage
    {
        /// <summary>
        /// Handlers receive one string argument; while nothing has subscribed, the event field
        /// stays null.
        /// </summary>
        public event Action<string> OnProfileChanged;
        /// <summary>
        /// Expression-bodied, so each read calls GetActiveProfile again rather than keeping a
        /// stored value.
        /// </summary>
        public string ActiveProfile => GetActiveProfile();

    

        public ProfileManager
        (
            TorviMexStartupInformation startupInformation,
            PackageManager packageManager,
            InstalizeManager instalize
        )   
        {
            
        }

        public bool IsMainProfile() => Directory.Exists(GetMainProfilePath() + @"\");
        public string GetProfileFolder()
        {
            return " ";
        }
        public string GetMainProfilePath() { return " "; }
        public int GetProfileCount() { return 12; }
        public bool FindProfileByPath(string path)
        {
            return false;
        }
        /// <summary>
        /// Has the same signature as ProfileStorage.SetProfileUnused and hides it, so a call
        /// through a ProfileStorage-typed reference runs the base method instead.
        /// </summary>
        public void SetProfileUnused(string path)
        {

        }

        public void SetActiveProfile(string profilePath)
        {   
        }

        public string GetActiveProfile()
        {
            return "";
        }

        public bool ValidateProfile(string path)
        {
            return false;
        }

        public void RemoveProfile(string path)
        {
            
        }

        public void ExportProfile(string profilePath, string exportPath)
        {
            
        }

        public void ImportProfile(string importPath, string destinationPath)
        {
            
        }
   

        /// <summary>
        /// Hides ProfileStorage.AddProfile in the same way; which method runs depends on the static
        /// type of the reference used.
        /// </summary>
        public void AddProfile(string profilePath)
        {
            
        }

        public List<string> GetRecentProfiles()
        {
            
            return null;
        }

        /// <summary>
        /// Nested container whose two path lists start empty, so neither is null on a new instance.
        /// </summary>
        private class ProfileData
        {
            public List<string> Profiles { get; set; } = new List<string>();
            public List<string> RecentProfiles { get; set; } = new List<string>();
        }
    }

}
