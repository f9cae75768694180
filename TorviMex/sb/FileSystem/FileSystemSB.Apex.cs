using TorviMex.sb.FileSystem.scheme;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace TorviMex.sb.FileSystem
{
    /// <summary>
    /// Folder scanning and file helpers. Most methods let IO exceptions propagate.
    /// </summary>
    internal class FileSystemSB
    {
        public int version() => 1;

        public List<string> ScanSB(string path, string pattern = "*.*",SearchOption option = SearchOption.AllDirectories)
        {
            return Directory.GetFiles(path,pattern,option).ToList<string>();
        }

        public List<string> ScanFile(string path,string scheme = "*.*",SearchOption option = SearchOption.TopDirectoryOnly)
        {
            List<string> files = new List<string>();

            // Lists the files of path that match scheme, in its subfolders too when option says so.
            foreach (string file in Directory.GetFiles(path, scheme, option))
            {
                files.Add(file);
            }

            return files;
        }

        /// <summary>
        /// regexp is ignored; only immediate subfolders are returned.
        /// </summary>
        public List<string> ScanDir(string path, string regexp = "*")
        {
            List<string> subdirectories = new List<string>();

            foreach (string subdirectory in Directory.GetDirectories(path))
            {
                subdirectories.Add(subdirectory);
            }

            return subdirectories;
        }

        public DirectoryInfo[] ScanAllDir(string path, string pattern = "*", SearchOption option = SearchOption.TopDirectoryOnly)
        {
            return new DirectoryInfo(path).GetDirectories(pattern, option);
        }

        //Get All Drives
        public Array GetDrivesInfo()
        {
            return DriveInfo.GetDrives();
        }

        //Get Dir INFO
        public SchemeDirInfo GetDirInfo(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);

            return new SchemeDirInfo() { Filename = dir.Name,Path = dir.FullName,creationTime = dir.CreationTime, updateTime = dir.LastWriteTime, lastChangeTime = dir.LastAccessTime,fileSystem = 1 };
        }

        //Get File INFO
        public SchemeFileInfo GetFileInfo(string path) {
            // Uses DirectoryInfo for a file too. The name and timestamps still resolve, and
            // fileSystem 2 marks the entry as a file.
            DirectoryInfo dir = new DirectoryInfo(path);

            return new SchemeFileInfo() { Filename = dir.Name, Path = dir.FullName, creationTime = dir.CreationTime, updateTime = dir.LastWriteTime, lastChangeTime = dir.LastAccessTime, fileSystem = 2 };
        }

        public string ReadFile(string filePath)
        {
            try
            {
                if (isFileAvaliable(filePath))
                {
                    return File.ReadAllText(filePath);
                }

                // A missing file returns a JSON status string, while a read that fails (locked,
                // access denied) returns null, so it is never taken for the file's text.
                return @"{""status"":""While request api message access file not found""}";
            }
            catch(Exception e) {
                return null;
            }
        }

        public bool isFileAvaliable(string filePath)
        {
            return File.Exists(filePath);
        }


        public bool SaveToFile(string filePath, string data)
        {
            try {
                // Creates or truncates the file before writing, so a failed write leaves an empty
                // file. The writer is closed on a failed write too.
                File.Create(filePath).Dispose();

                using StreamWriter stream = new StreamWriter(filePath);
                stream.Write(data);
                stream.Close();

                return File.Exists(filePath);
            } catch(Exception e) {
                return false;
            }
        }
    }
}
