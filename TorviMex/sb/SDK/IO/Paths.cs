using System;
using System.IO;

namespace TorviMex.sb.SDK.IO
{
    class Paths
    {
        public static string UriToPath(string uri)
        {
            try
            {
                Uri uriObj = new Uri(uri);
                return uriObj.LocalPath;
            }
            catch (UriFormatException)
            {
                throw new ArgumentException("Invalid URI format.");
            }
        }

        public static string PathToUri(string path)
        {
            try
            {
                Uri uriObj = new Uri(path);
                return uriObj.AbsoluteUri;
            }
            catch (UriFormatException)
            {
                throw new ArgumentException("Invalid path format.");
            }
        }

        public static bool IsAbsolutePath(string path)
        {
            return Path.IsPathRooted(path);
        }

        public static bool IsValidUri(string uri)
        {
            return Uri.IsWellFormedUriString(uri, UriKind.Absolute);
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

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does nothing if the
        /// folder exists.
        /// </summary>
        public static void CreateDirectory(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error creating directory: " + e.Message);
            }
        }

        public static string[] GetFileSystemEntries(string path)
        {
            try
            {
                return Directory.GetFileSystemEntries(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error getting file system entries: " + e.Message);
                // An unreadable or missing folder looks the same to callers as an empty one.
                return new string[] { };
            }
        }

        public static void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error deleting file: " + e.Message);
            }
        }

        public static void DeleteDirectory(string path)
        {
            try
            {
                // The true flag removes the whole tree, including files and subfolders.
                Directory.Delete(path, true);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error deleting directory: " + e.Message);
            }
        }

        public static void CopyFile(string sourcePath, string destPath)
        {
            try
            {
                // File.Copy is called without overwrite, so an existing destination fails and is
                // only logged.
                File.Copy(sourcePath, destPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error copying file: " + e.Message);
            }
        }

        public static void MoveFile(string sourcePath, string destPath)
        {
            try
            {
                File.Move(sourcePath, destPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error moving file: " + e.Message);
            }
        }

        public static string ReadFile(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error reading file: " + e.Message);
                // Callers cannot tell a failed read from an empty file.
                return string.Empty;
            }
        }

        public static void WriteFile(string path, string content)
        {
            try
            {
                File.WriteAllText(path, content);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error writing file: " + e.Message);
            }
        }

        public static string PathGetFileName(string path)
        {
            try
            {
                return Path.GetFileName(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error Path Get File Name: " + e.Message);
                return string.Empty;
            }
        }

        public static string PathNormalize(string path)
        {
            return path.Replace("/", "\\")
                .Replace("sb:\\\\torvimex\\", "")
                .Replace("sb\\Root_Private\\", "");
        }

        public static string PathNormalizeToRootPrivate(string path)
        {
            return "sb\\Root_Private\\" + path.Replace("sb:\\\\torvimex\\", "")
                .Replace("sb://torvimex/", "")
                .Replace("sb\\Root_Private\\", "")
                .Replace("sb/Root_Private/", "");
        }
    }
}
