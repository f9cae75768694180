using CefSharp;
using System.Collections.Generic;
using System.IO;

namespace TorviMex.SBWindow
{
    /// <summary>
    /// Answers sb://torvimex/ requests with the files under Root_Private, or under the folder of a .sbe content file.
    /// </summary>
    public class CustomSchemeHandlerFactory : ISchemeHandlerFactory
    {
        public static readonly Dictionary<string, string> mimeTypes = new Dictionary<string, string>()
        {
            { ".html", "text/html" },
            { ".htm", "text/html" },
            // a content file (.sbe) takes the place of the start page
            { ".sbe", "text/html" },
            { ".js", "text/javascript" },
            { ".mjs", "text/javascript" },
            { ".css", "text/css" },
            { ".json", "application/json" },
            { ".png", "image/png" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".gif", "image/gif" },
            { ".svg", "image/svg+xml" },
            { ".ico", "image/x-icon" },
            { ".webp", "image/webp" },
            { ".mp3", "audio/mpeg" },
            { ".wav", "audio/wav" },
            { ".mp4", "video/mp4" },
            { ".webm", "video/webm" },
            { ".woff", "font/woff" },
            { ".woff2", "font/woff2" },
            { ".ttf", "font/ttf" },
            { ".txt", "text/plain" },
        };

        private readonly string rootPath;

        public CustomSchemeHandlerFactory(string rootPath)
        {
            this.rootPath = rootPath;
        }

        public IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request)
        {
            return GetResourceHandler(request.Url);
        }

        /// <summary>
        /// sb://torvimex/a/b.html gives &lt;root&gt;/a/b.html; null for a path outside the root folder or
        /// a missing file.
        /// </summary>
        public CustomResourceHandler GetResourceHandler(string url)
        {
            string relative = Ext.UrlDecode(url.Split('?', '#')[0]).Replace("sb://torvimex/", "", System.StringComparison.OrdinalIgnoreCase);
            string path = Path.GetFullPath(Path.Combine(rootPath, relative.Replace('/', Path.DirectorySeparatorChar)));

            if (!new CustomProtocolSchemeHandler().IsRequestedPathInsideFolder(new DirectoryInfo(path), new DirectoryInfo(rootPath)) || !File.Exists(path))
                return null;

            return new CustomResourceHandler(path, mimeTypes.GetValueOrDefault(Path.GetExtension(path).ToLowerInvariant(), "application/octet-stream"));
        }
    }

    /// <summary>
    /// Serves one file with its mime type.
    /// </summary>
    public class CustomResourceHandler : CustomProtocolSchemeHandler
    {
        public CustomResourceHandler(string path, string mime)
        {
            MimeType = mime;
            if (File.Exists(path))
                Stream = File.OpenRead(path);
            else
                StatusCode = 404;
        }
    }

    public static class Ext
    {
        public static string UrlDecode(string url)
        {
            return System.Uri.UnescapeDataString(url);
        }
    }
}
