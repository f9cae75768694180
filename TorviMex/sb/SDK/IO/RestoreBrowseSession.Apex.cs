/*
 * Empties a session folder by deleting it with all its contents and creating it again. Returns
 * false when either step throws, which includes a folder that does not exist and is then not
 * created.
 */
using System;

namespace TorviMex.sb.SDK.IO
{
    internal class RestoreBrowseSession
    {
        public static bool RemoveSession(string profileDefaultSession)
        {
            try
            {
                System.IO.Directory.Delete(profileDefaultSession, true);
                System.IO.Directory.CreateDirectory(profileDefaultSession);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
