/*
 * Wraps System.IO to list files and folders, describe drives, folders and files, and read or write
 * whole text files. Most methods catch every exception and return null or false, so callers must
 * check for those values and cannot tell a missing path from one they may not read. GetDrivesInfo
 * instead returns one entry per drive, with placeholder values when a drive cannot be read.
 */
using TorviMex.sb.FileSystem.scheme;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TorviMex.sb.FileSystem
{
    class FileSystemSB
    {
        private Array errors;

        public int version()
        {
            return 1;
        }
        /// <summary>
        /// Searches recursively by default; "*.*" matches every file name, including names without
        /// an extension. It returns null on any error.
        /// </summary>
        public List<String> ScanSB(String path, String pattern = "*.*", SearchOption option = SearchOption.AllDirectories)
        {
            try
            {
                return Directory.GetFiles(path, pattern, option).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Unlike ScanSB, it searches only the top folder by default, and a null pattern is
        /// replaced by "*" instead of failing.
        /// </summary>
        public List<String> ScanFile(String path, String scheme = "*.*", SearchOption option = SearchOption.TopDirectoryOnly)
        {

            try
            {
                if (scheme is null) scheme = "*";
                return Directory.GetFiles(path, scheme, option).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Despite its name, regexp is a file-system wildcard pattern using * and ?, not a regular
        /// expression.
        /// </summary>
        public List<String> ScanDir(String path, String regexp = "*")
        {

            try
            {
                if (regexp is null) regexp = "*";
                // The returned entries are path joined with each folder name, so a relative path
                // gives relative results.
                return Directory.GetDirectories(path, regexp, SearchOption.TopDirectoryOnly).ToList();
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns the subfolders of path that match pattern, searched as option says, or null on failure.
        /// </summary>
        public DirectoryInfo[] ScanAllDir(String path, String pattern = "*", SearchOption option = SearchOption.TopDirectoryOnly)
        {

            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                // With AllDirectories, one unreadable subfolder anywhere in the tree makes the
                // whole call fail and return null.
                return dir.GetDirectories(pattern, option);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public Array GetDrivesInfo()
        {
            // Each drive has its own try, so one failing drive still yields an entry and does not
            // stop the rest of the list.
            return DriveInfo.GetDrives().Select(drive =>
            {
                try
                {
                    // IsReady is read separately for each field. A drive that goes offline between
                    // reads can throw, and that falls through to the fallback below.
                    return new
                    {
                        Name = drive.Name,
                        Type = drive.DriveType.ToString(),
                        Format = drive.IsReady ? drive.DriveFormat : "Unknown",
                        TotalSize = drive.IsReady ? drive.TotalSize : 0,
                        FreeSpace = drive.IsReady ? drive.TotalFreeSpace : 0,
                        IsReady = drive.IsReady,
                        Label = drive.IsReady ? drive.VolumeLabel : "Unknown",
                        Root = drive.RootDirectory.FullName,
                        AvaliableSpace = drive.IsReady ? drive.AvailableFreeSpace : 0
                    };
                }
                catch
                {
                    // Both branches must build the same anonymous type, with the same names, types
                    // and order, for Select to compile. That is why the sizes are written 0L, a
                    // long matching TotalSize, rather than the int 0.
                    return new
                    {
                        Name = drive.Name,
                        Type = drive.DriveType.ToString(),
                        Format = "Unknown",
                        TotalSize = 0L,
                        FreeSpace = 0L,
                        IsReady = false,
                        Label = "Unknown",
                        Root = "Unknown",
                        AvaliableSpace = 0L
                    };
                }
            }).ToArray();
        }


        /// <summary>
        /// A folder that does not exist still returns an object with Exists false, because
        /// DirectoryInfo does not throw for missing folders. Null is returned only for errors such
        /// as an invalid path. Times are formatted with the current culture.
        /// </summary>
        public SchemeDirInfo GetDirInfo(String path)
        {
            try
            {
                // For a drive root such as "C:\\" Parent is null, and so is the Parent field.
                DirectoryInfo directory = new DirectoryInfo(path);
                return new SchemeDirInfo
                {
                    Name = directory.Name.ToString(),
                    CreationTime = directory.CreationTime.ToString(),

                    CreationTimeUtc = directory.CreationTimeUtc.ToString(),

                    Exists = directory.Exists,
                    Extension = directory.Extension.ToString(),
                    FullName = directory.FullName.ToString(),
                    LastAccessTime = directory.LastAccessTime.ToString(),

                    LastAccessTimeUtc = directory.LastAccessTimeUtc.ToString(),

                    LastWriteTime = directory.LastWriteTime.ToString(),

                    LastWriteTimeUtc = directory.LastWriteTimeUtc.ToString(),

                    Parent = directory.Parent?.ToString(),
                    Root = directory.Root.ToString(),
                };
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// FileInfo.Length throws for a missing file, so unlike GetDirInfo a file that does not
        /// exist gives null here, not an object with Exists false.
        /// </summary>
        public SchemeFileInfo GetFileInfo(String path)
        {
            try
            {
                FileInfo file = new FileInfo(path);

                return new SchemeFileInfo
                {
                    Name = file.Name.ToString(),
                    CreationTime = file.CreationTime.ToString(),

                    CreationTimeUtc = file.CreationTimeUtc.ToString(),

                    Directory = file.Directory.ToString(),

                    DirectoryName = file.DirectoryName.ToString(),

                    Exists = file.Exists,
                    Extension = file.Extension.ToString(),
                    FullName = file.FullName.ToString(),

                    IsReadOnly = file.IsReadOnly,
                    LastAccessTime = file.LastAccessTime.ToString(),

                    LastAccessTimeUtc = file.LastAccessTimeUtc.ToString(),

                    LastWriteTime = file.LastWriteTime.ToString(),

                    LastWriteTimeUtc = file.LastWriteTimeUtc.ToString(),


                    Length = file.Length
                };
            }
            catch (Exception ex)
            {
                var FileInfo = new FileInfo(path);
                return null;
            }
        }

        /// <summary>
        /// Reads the whole file at once, using encoding detection with UTF-8 as the default. Null
        /// covers every failure.
        /// </summary>
        public string ReadFile(string filePath)
        {
            try
            {
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// File.Exists itself returns false for null, invalid or unreadable paths and for folders,
        /// so the catch is seldom reached.
        /// </summary>
        public bool isFileAvaliable(string filePath)
        {
            try
            {
                return File.Exists(filePath);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates or overwrites the file, and its folder must already exist. Each failure is
        /// printed to the console and then gives false.
        /// </summary>
        public Boolean SaveToFile(string filePath, string data)
        {
            try
            {
                File.WriteAllText(filePath, data);

                Console.WriteLine("Dane zapisane pomyślnie.");
                return true;
            }
            catch (IOException ex)
            {
                Console.WriteLine("Błąd we/wy podczas zapisywania pliku: " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Console.WriteLine("Brak dostępu do zapisu pliku: " + ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Nieoczekiwany błąd podczas zapisywania pliku: " + ex.Message);
            }
            return false;
        }


    }
}
