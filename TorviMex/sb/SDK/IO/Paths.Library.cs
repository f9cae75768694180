/*
 * Static one-line wrappers over System.IO Path, File and Directory, so missing paths, locks and
 * permission problems surface as the standard exceptions. UriToPath and PathToUri return their
 * input unchanged, and IsValidUri returns true for any string.
 */
using System.IO;
using TorviMex.sb.SDK;

namespace TorviMex.sb.SDK.IO;

class Paths
{
    public static string UriToPath(string uri)
    {
        return uri;
    }

    public static string PathToUri(string path)
    {
        return path;
    }

    public static bool IsAbsolutePath(string path)
    {
        // Rooted is not the same as fully qualified: "\temp" and "C:temp" both count as rooted
        // here.
        return Path.IsPathRooted(path);
    }

    public static bool IsValidUri(string uri)
    { 
        return true;
    }

    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    public static bool DirectoryExists(string path)
    {
        return Directory.Exists(path);
    }

    public static string GetFileExtension(string path)
    {
        return Path.GetExtension(path);
    }

    public static void CreateDirectory(string path)
    {
        // Missing parent folders are created too, and an existing folder is not an error.
        Directory.CreateDirectory(path);
    }

    public static string[] GetFileSystemEntries(string path)
    {
        return Directory.GetFileSystemEntries(path);
    }

    public static void DeleteFile(string path)
    {
        File.Delete(path);
    }

    public static void DeleteDirectory(string path)
    {
        // Not recursive: throws IOException if the folder still contains entries.
        Directory.Delete(path);
    }

    public static void CopyFile(string sourcePath, string destPath)
    {
        // Overwrites the destination if it already exists.
        File.Copy(sourcePath, destPath, true);
    }

    public static void MoveFile(string sourcePath, string destPath)
    {
        // Throws if the destination exists, unlike CopyFile.
        File.Move(sourcePath, destPath);
    }
    public static string ReadFile(string path)
    {
        return File.ReadAllText(path);
    }
    /// <summary>
    /// Replaces any existing content, writing UTF-8 without a byte-order mark.
    /// </summary>
    public static void WriteFile(string path, string content)
    {
        File.WriteAllText(path, content);
    }

}
