/*
 * Static helpers over System.IO and Uri that convert between file paths and file URIs, test and
 * change files and folders, and normalize paths. Most methods pass straight through to the
 * framework call and let its exceptions propagate; the URI methods check their input first.
 */
using CefSharp;
using CefSharp.DevTools.IO;
using CefSharp.Web;
using TorviMex.SBWindow;
using System;
using System.IO;
using System.Reflection.Metadata;
using System.Security.AccessControl;
using System.Security.Policy;
using Path = System.IO.Path;

namespace TorviMex.sb.SDK.IO
{
    internal class Paths
    {
        //file://namefolder
        public static string UriToPath(string uri)
        {
            if (!Uri.TryCreate(uri, UriKind.Absolute, out var result))
            {
                throw new ArgumentException("Invalid URI.", nameof(uri));
            }

            return result.LocalPath;
        }

        //file://namefolder
        public static string PathToUri(string path)
        {
            // IsPathRooted also counts \folder, which has no drive letter, as rooted.
            if (!IsAbsolutePath(path))
            {
                throw new ArgumentException("Path must be absolute.", nameof(path));
            }

            return new Uri(path).ToString();
        }

        //namefolder
        public static bool IsAbsolutePath(string path)
        {
            return Path.IsPathRooted(path);
        }

        //file://namefolder
        public static bool IsValidUri(string uri)
        {
            if (!Uri.TryCreate(uri, UriKind.Absolute, out var result))
            {
                return false;
            }

            // http and other schemes return false. A UNC path such as \\server\share gives a URI
            // that is both IsFile and IsUnc.
            return result.IsFile || result.IsUnc;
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
            // Deletes only an empty folder; a folder with contents throws IOException.
            Directory.Delete(path);
        }

        public static void CopyFile(string sourcePath, string destPath)
        {
            // Overwrites an existing destination file, but the destination folder must already
            // exist.
            File.Copy(sourcePath, destPath,true);
        }

        public static void MoveFile(string sourcePath, string destPath)
        {
            // Unlike CopyFile, this throws when destPath already exists.
            File.Move(sourcePath, destPath);
        }

        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public static void WriteFile(string path, string content)
        {
            File.WriteAllText(path, content);
        }

        public static string PathGetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public static string PathNormalize(string path)
        {
            return Path.GetFullPath(path);
        }

        public static string PathNormalizeToRootPrivate(string path)
        {
            // Drops the first three characters of the full path and switches to forward slashes,
            // so C:\Data\p.txt gives Data/p.txt.
            return Path.GetFullPath(path).Substring(3).Trim().Replace("\\","/");
        }
    }
}
