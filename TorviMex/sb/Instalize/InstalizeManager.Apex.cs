/*
 * Builds the program's folder paths as strings without creating anything on disk. Most are rooted
 * at the roaming AppData folder under the user profile plus Page.AplicationName, taken from
 * GetFullAplicationPath and extended with a Page folder constant. A few are rooted at the
 * process's current working directory instead. Every string method catches its own exception and
 * returns the reporter's JsonError text in place of a path, and the two Check methods return false
 * after reporting, so a returned string is not always a folder.
 */
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.IO;
using TorviMex.sb.SDK.Log.MessageType;
using TorviMex.SBWindow;
using System;
using System.IO;

namespace TorviMex.sb.Instalize
{
    public class InstalizeManager
    {
        public string GetAppDataPath()
        {
            // Rooted at the current working directory, which can differ from the executable's
            // folder: a working directory of C:\Work gives C:\Work\AppData.
            try { return Path.Combine(Path.GetFullPath(Environment.CurrentDirectory), "AppData"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetPathAplicationRun()
        {
            // Same value as GetAplicationStartupPath: the working directory at the moment of the
            // call.
            try { return Directory.GetCurrentDirectory(); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetProfilerPathAplicationRun()
        {
            // Joined with a literal backslash, so Page.PROFILER is appended as given. An absolute
            // PROFILER would not replace the root the way Path.Combine would make it.
            try { return GetFullAplicationPath() + "\\" + Page.PROFILER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetScriptFolderSBCP()
        {
            // Like GetAppDataPath, Scripts here and Apps below sit under the working directory,
            // not under the roaming folder.
            try { return Path.Combine(Path.GetFullPath(Environment.CurrentDirectory), "Scripts"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetScriptFolderApps()
        {
            try { return Path.Combine(Path.GetFullPath(Environment.CurrentDirectory), "Apps"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetDataPath()
        {
            try { return GetFullAplicationPath() + "\\" + Page.DATA_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetProfilePath()
        {
            // PathNormalizeToRootPrivate resolves PROFILER to a full path, drops its first three
            // characters and turns backslashes into slashes. If PROFILER resolves to C:\x\p, the
            // text x/p is appended under DATA_FOLDER.
            try { return GetFullAplicationPath() + "\\" + Page.DATA_FOLDER + "\\" + Paths.PathNormalizeToRootPrivate(Page.PROFILER); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetRentetroFolderPath()
        {
            try { return GetFullAplicationPath() + "\\" + Page.RENTETRO_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetProfileFolderPath()
        {
            try { return GetFullAplicationPath() + "\\" + Page.PROFILE_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetProfileTempFolderPath()
        {
            // Temp is appended to GetProfileFolderPath, so it sits one level under PROFILE_FOLDER.
            try { return GetProfileFolderPath() + "\\" + "Temp"; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetDataFolderPath()
        {
            // Appends Page.APP_FOLDER. The DATA_FOLDER path comes from GetDataPath.
            try { return GetFullAplicationPath() + "\\" + Page.APP_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetLogFolderPath()
        {
            try { return GetFullAplicationPath() + "\\" + Page.LOG_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetBackUpFolderPath()
        {
            try { return GetFullAplicationPath() + "\\" + Page.BACKUP_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetSBFolderPath()
        {
            // Base folder that SBFolderAplication scans for project folders.
            try { return GetFullAplicationPath() + "\\" + Page.SB_FOLDER; }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public bool CheckDataFolderIsExist()
        {
            try
            {
                // Tests the same path GetDataPath builds. False covers both a missing folder and a
                // failed check, and only the report tells the two apart.
                if (!Directory.Exists(GetFullAplicationPath() + "\\" + Page.DATA_FOLDER))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                new ExceptionSBManager(new ReportExceptionArgs() { exception = e });
                return false;
            }
        }

        public bool CheckRentetroIsExist()
        {
            try
            {
                // Same pattern for the folder that GetRentetroFolderPath names.
                if (!Directory.Exists(GetFullAplicationPath() + "\\" + Page.RENTETRO_FOLDER))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                new ExceptionSBManager(new ReportExceptionArgs() { exception = e });
                return false;
            }
        }

        public string GetAplicationPath()
        {
            try { return Path.Combine(Environment.ExpandEnvironmentVariables(Path.Combine("%USERPROFILE%", "AppData", "Roaming")), $"{Page.AplicationName}\\app"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetFullAplicationPath()
        {
            // Base of most paths here: the roaming folder plus AplicationName, without the app
            // subfolder. If USERPROFILE is unset, the %USERPROFILE% text stays in the path
            // unexpanded.
            try { return Path.Combine(Environment.ExpandEnvironmentVariables(Path.Combine("%USERPROFILE%", "AppData", "Roaming")), $"{Page.AplicationName}"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetRootPath()
        {
            try { return Path.Combine(Environment.ExpandEnvironmentVariables(Path.Combine("%USERPROFILE%", "AppData", "Roaming")), $"{Page.AplicationName}\\app"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetRootPrivatePath()
        {
            try { return Path.Combine(Environment.ExpandEnvironmentVariables(Path.Combine("%USERPROFILE%", "AppData", "Roaming")), $"{Page.AplicationName}\\app"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetAplicationStartupPath()
        {
            try { return Directory.GetCurrentDirectory(); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetCSharpATPIPath()
        {
            // Page.dll_CSharp is resolved against the working directory, not the roaming folder.
            try { return Path.Combine(Directory.GetCurrentDirectory(), Page.dll_CSharp); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetAplicationFromStartupPath()
        {
            // The app folder under the working directory, the startup-side counterpart of
            // GetAplicationPath.
            try { return Path.Combine(Directory.GetCurrentDirectory(), "app"); }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }

        public string GetProfileDefaultSession()
        {
            try
            {
                // Built with backslashes in an interpolated string: the roaming base, then
                // SESSION_FOLDER, then SESSION_STORE_FOLDER.
                return $"{GetFullAplicationPath()}\\{Page.SESSION_FOLDER}\\{Page.SESSION_STORE_FOLDER}";
            }
            catch (Exception e) { return new ExceptionSBManager(new ReportExceptionArgs() { exception = e }).JsonError; }
        }
    }
}
