/*
 * Holds a directory's attributes as public fields, keeping timestamps, mode and link target as
 * text, with only Exists as a bool.
 */
using System.IO;

namespace TorviMex.sb.FileSystem.scheme
{
    class SchemeDirInfo
    {
        public string? Name;

        public string? UnixFileMode;

        public string? LinkTarget;

        /// <summary>
        /// Times are text, so their format is set by whatever fills them.
        /// </summary>
        public string? LastWriteTimeUtc;

        public string? LastWriteTime;

        public string? LastAccessTimeUtc;

        public string? LastAccessTime;

        public string? FullName;

        public string? Extension;

        public bool Exists;

        public string? CreationTimeUtc;

        public string? CreationTime;

        public string? Parent;

        public string? Root;
    }
}
