/*
 * Builds folder paths by joining Environment special folders with fixed backslash segments.
 * Nothing here creates folders; the two Check methods only test whether they exist.
 * GetAplicationPath and GetFullAplicationPath work from the executable's base folder instead of
 * the user profile.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace TorviMex.sb.Instalize;

/// <summary>
/// Computes the app's folders; the Rentetro, Profile and Data trees live under roaming AppData,
/// script folders under local AppData.
/// </summary>
class InstalizeManager
{
    public string GetAppDataPath()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    }

    public string GetPathAplicationRun()
    {
        return $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Rentetro";
    }

    public string GetProfilerPathAplicationRun()
    {
        // No trailing backslash here, for example <Roaming>\Rentetro\Profile. GetProfilePath
        // returns the same folder ending in a backslash, so code that appends names must use the
        // matching one.
        return GetPathAplicationRun() + "\\" + "Profile";
    }

    public string GetScriptFolderSBCP()
    {
        // Example: with local AppData at <Local>, this yields
        // <Local>\Rentetro\apps\RentetroScreenSharing, and GetScriptFolderApps appends \apps.
        return GetDataPath() + "\\Rentetro\\apps\\RentetroScreenSharing";
    }

    public string GetScriptFolderApps()
    {
        return GetScriptFolderSBCP() + "\\apps";
    }

    public string GetDataPath()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
    }

    public string GetProfilePath()
    {
        return GetPathAplicationRun() + "\\" + "Profile\\";
    }

    public string GetRentetroFolderPath()
    {
        // Returns the same string as GetPathAplicationRun.
        return $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Rentetro";
    }

    public string GetProfileFolderPath()
    {
        return $"{GetProfilePath()}";
    }

    public string GetProfileTempFolderPath()
    {
        // Relies on GetProfilePath's trailing backslash, giving <Roaming>\Rentetro\Profile\Temp\.
        return $"{GetProfilePath()}" + "Temp\\";
    }

    public string GetDataFolderPath()
    {
        // Data, Log and BackUp sit directly under roaming AppData, not inside the Rentetro folder.
        return $"{GetAppDataPath()}" + "\\Data";
    }

    public string GetLogFolderPath()
    {
        return $"{GetAppDataPath()}" + "\\Data" + "\\Log";
    }

    public string GetBackUpFolderPath()
    {
        return $"{GetAppDataPath()}" + "\\Data" + "\\BackUp";
    }

    public string GetSBFolderPath()
    {
        return $"{GetAppDataPath()}" + "\\Data" + "\\Rentetro";
    }

    public bool CheckDataFolderIsExist()
    {
        // Tests the same path that GetDataFolderPath returns.
        return Directory.Exists($"{GetAppDataPath()}" + "\\Data");
    }

    public bool CheckRentetroIsExist()
    {
        return Directory.Exists($"{GetRentetroFolderPath()}");
    }

    /// <summary>
    /// BaseDirectory ends with a separator, so adding ..\..\ and normalizing climbs two levels. For
    /// example, C:\App\bin\Debug\ becomes C:\App\. The result keeps its trailing backslash, which
    /// lets callers append "Web\..." without adding a separator.
    /// </summary>
    public string GetAplicationPath()
    {
        string exeDirectory = AppDomain.CurrentDomain.BaseDirectory;
        string relativePath = "..\\..\\";
        string combinedPath = System.IO.Path.Combine(exeDirectory, relativePath);
        return System.IO.Path.GetFullPath(combinedPath);
    }

    public string GetFullAplicationPath()
    {
        string exeDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // Normalizes the executable's folder without climbing; the trailing separator from
        // BaseDirectory is kept.
        return System.IO.Path.GetFullPath(exeDirectory);
    }


}
