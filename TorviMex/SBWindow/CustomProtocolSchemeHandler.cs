using CefSharp;
using System.IO;

namespace TorviMex.SBWindow
{
    /// <summary>
    /// A CefSharp ResourceHandler answers resource requests for the embedded browser itself instead
    /// of the network.
    /// </summary>
    public class CustomProtocolSchemeHandler : ResourceHandler
    {
        public bool IsRequestedPathInsideFolder(DirectoryInfo path, DirectoryInfo folder)
        {
            // The path must lie inside the folder once ".." is resolved
            string root = folder.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return path.FullName.StartsWith(root, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
