/*
 * Thin wrappers over System.IO for listing folders and files, listing drives, reading text and
 * building SchemeFileInfo records. Arguments are passed straight through, so missing or invalid
 * paths surface as the usual System.IO exceptions rather than as empty results.
 */
using System.Collections.Generic;
using TorviMex.sb.FileSystem.scheme;
using System.IO;
using System;
using System.Linq;
using System.Text.Json;

namespace TorviMex.sb.FileSystem;

class FileSystemSB
{
    /// <summary>
    /// Returns folders only, recursing into every subfolder by default. ScanDir and ScanAllDir stay
    /// at the top level.
    /// </summary>
    public List<string> ScanSB(string path, string pattern = "*.*", SearchOption option = SearchOption.AllDirectories)
    {
        return System.IO.Directory.GetDirectories(path, pattern, option).ToList();
    }

    public List<string> ScanFile(string path, string scheme = "*.*", SearchOption option = SearchOption.TopDirectoryOnly)
    {
        return System.IO.Directory.GetFiles( path, scheme, option ).ToList();
    }

    /// <summary>
    /// The regexp value is passed as a Directory search pattern, so it is matched with * and ?
    /// wildcards, not regular-expression syntax.
    /// </summary>
    public List<string> ScanDir(string path, string regexp = "*")
    {
        return System.IO.Directory.GetDirectories( path, regexp).ToList();
    }

    /// <summary>
    /// Same listing as ScanDir, but returns DirectoryInfo objects, which carry metadata and not
    /// just paths.
    /// </summary>
    public DirectoryInfo[] ScanAllDir(string path, string pattern = "*", SearchOption option = SearchOption.TopDirectoryOnly)
    {
        return new DirectoryInfo(path).GetDirectories(pattern, option);
    }

    /// <summary>
    /// The result is DriveInfo[] typed as Array, so callers need a cast to reach DriveInfo members.
    /// </summary>
    public Array GetDrivesInfo()
    {
        return DriveInfo.GetDrives();
    }

    public SchemeDirInfo GetDirInfo(string path)
    {
        // The path is not read. The result is built from this and a new record with no members
        // set.
        return new(this, new() { });
    }

    public SchemeFileInfo GetFileInfo(string path)
    {
        // The result is discarded, but the call throws FileNotFoundException for a missing path.
        // Because of that, a missing file never reaches the Exists = false record below.
        System.IO.File.GetAttributes(path);

        var fileInfo = new FileInfo(path);
        return new(this, new() { 
            AccessTime = fileInfo.LastAccessTime,
            Directory = fileInfo.Directory,
            Extension = fileInfo.Extension,
            FullName = fileInfo.FullName,
            Name = fileInfo.Name,
            Exists = fileInfo.Exists,
            IsReadOnly = fileInfo.IsReadOnly,
            Size = fileInfo.Length,
        });
    }

    /// <summary>
    /// Reads the whole file as text, detecting the encoding from a byte-order mark and defaulting
    /// to UTF-8.
    /// </summary>
    public string ReadFile(string filePath)
    {
        return File.ReadAllText(filePath);
    }   

    public bool isFileAvaliable(string filePath)
    {
        return File.Exists(filePath);
    }

    public int version()
    {
        return 1;
    }
}
