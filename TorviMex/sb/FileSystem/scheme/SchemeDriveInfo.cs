/*
 * Holds a drive's attributes as public fields, with sizes as doubles while readiness and drive
 * type are kept as text.
 */
using System.IO;

namespace TorviMex.sb.FileSystem.scheme
{
    class SchemeDriveInfo
    {
        public string? Name;

        public string? DriveType;

        public string? IsReady;

        public string? VolumeLabel;

        public string? DriveFormat;

        public double AvailableFreeSpace;

        public double TotalFreeSpace;

        public double TotalSize;

        public string? RootDirectory;
    }
}
