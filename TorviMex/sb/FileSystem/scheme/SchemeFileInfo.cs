/*
 * Holds one file's attributes as public fields, keeping times, mode and paths as nullable strings
 * and size, read-only and existence as plain values.
 */
using System.IO;

namespace TorviMex.sb.FileSystem.scheme
{
    /// <summary>
    /// File snapshot for JSON.
    /// </summary>
    class SchemeFileInfo
    {
        public string? Name;

        public string? UnixFileMode;

        public string? LinkTarget;

        /// <summary>
        /// An unset Length stays zero, the same value an empty file gives.
        /// </summary>
        public long Length;

        public string? LastWriteTimeUtc;

        public string? LastWriteTime;

        public string? LastAccessTimeUtc;

        public string? LastAccessTime;

        public bool IsReadOnly;

        public string? FullName;

        public string? Extension;

        public bool Exists;

        public string? DirectoryName;

        public string? Directory;

        public string? CreationTimeUtc;

        public string? CreationTime;
    }
}
