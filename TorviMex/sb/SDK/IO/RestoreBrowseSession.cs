/*
 * Clears a saved browsing session by deleting its folder tree, sending any failure to the crash
 * reporter.
 */
using TorviMex.SBWindow.Crash;
using System;
using System.IO;

namespace TorviMex.sb.SDK.IO
{
    class RestoreBrowseSession
    {
        public static bool RemoveSession(string profileDefaultSession)
        {
            try
            {
                if (Directory.Exists(profileDefaultSession))
                {
                    Directory.Delete(profileDefaultSession, recursive: true);
                }
                // A folder that is already absent counts as success.
                return true;
            }
            catch (Exception ex)
            {
                CrashReport.Crash(ex, null, true);
                return false;
            }
        }
    }
}
