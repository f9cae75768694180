using CefSharp;
using CefSharp.Handler;
using Jering.Javascript.NodeJS;
using TorviMex.Config;
using TorviMex.SBWindow.Crash;
using TorviMex.sb;
using TorviMex.sb.SDK.IO;
using System;
using System.Buffers;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using WebSocketSharp;
using Application = System.Windows.Application;
using Cursors = System.Windows.Input.Cursors;
using Frame = System.Windows.Controls.Frame;
using MessageBox = System.Windows.MessageBox;

namespace TorviMex.SBWindow.Browser
{
    /// <summary>
    /// Logika interakcji dla klasy Browser.xaml
    /// </summary>
    public partial class Browser : Page
    {
        public Browser()
        {
            InitializeComponent();
        }
    }


    /// <summary>
    /// Emptying the model before CEF builds the menu leaves it with no entries. RunContextMenu and
    /// OnContextMenuCommand return false, so CEF keeps its default handling of that empty model.
    /// </summary>
    internal class CustomMenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            model.Clear();
        }

        public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }
    internal class CustomPermissionHandler : IPermissionHandler
    {
        public bool OnRequestMediaAccessPermission(IWebBrowser browserControl, IBrowser browser, IFrame frame, string requestingUrl, MediaAccessPermissionType requestedPermissions, IMediaAccessCallback callback)
        {
            // false: the browser's own handling asks through OnShowPermissionPrompt
            return false;
        }
        public void OnPermissionRequest(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }


        public void OnPermissionRequestCanceled(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        public void OnDismissPermissionPrompt(IWebBrowser chromiumWebBrowser, IBrowser browser, ulong promptId, PermissionRequestResult result)
        {
        }

        public bool OnShowPermissionPrompt(IWebBrowser chromiumWebBrowser, IBrowser browser, ulong promptId, string requestingOrigin, PermissionRequestType requestedPermissions, IPermissionPromptCallback callback)
        {
            if (requestingOrigin.StartsWith("sb://torvimex", StringComparison.OrdinalIgnoreCase) ||
            requestingOrigin.StartsWith("sb://torvimex/", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            callback.Continue(PermissionRequestResult.Deny);
            return true;
        }
    }
    /// <summary>
    /// Derives from CefSharp's RequestHandler and overrides only what it needs. The factory it is
    /// given is handed to every resource handler it creates.
    /// </summary>
    internal class CustomRequestHandler : RequestHandler
    {
        private readonly CustomSchemeHandlerFactory customSchemeHandlerFactory;

        public CustomRequestHandler(CustomSchemeHandlerFactory customSchemeHandlerFactory)
        {
            this.customSchemeHandlerFactory = customSchemeHandlerFactory;
        }

        /// <summary>
        /// The header collection is read, changed and then written back through the setter, so the
        /// new Permissions-Policy value reaches the request.
        /// </summary>
        public CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {

            var headers = request.Headers;


            headers["Permissions-Policy"] = "camera=(self)";

            request.Headers = headers;





            return CefReturnValue.Continue;
        }

        /// <summary>
        /// Answers with the first certificate CEF offers. Returning true means the callback has
        /// been used.
        /// </summary>
        protected override bool OnSelectClientCertificate(IWebBrowser chromiumWebBrowser, IBrowser browser, bool isProxy, string host, int port, X509Certificate2Collection certificates, ISelectClientCertificateCallback callback)
        {
            callback.Select(certificates[0]);
            return true;
        }

        /// <summary>
        /// The prefix test is case-sensitive. A "mailto:" URL goes to the OS shell, so the default
        /// mail program opens it, and true cancels the navigation inside the browser. "MAILTO:" and
        /// every other URL go to the base handling.
        /// </summary>
        protected override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            if (request.Url.StartsWith("mailto:"))
            {
                Process.Start(new ProcessStartInfo(request.Url) { UseShellExecute = true });
                return true; // Przechwycenie żądania do obsługi niestandardowej
            }

            return base.OnBeforeBrowse(chromiumWebBrowser, browser, frame, request, userGesture, isRedirect);
        }

        /// <summary>
        /// A new handler is built for each request, and all of them share the same factory.
        /// disableDefaultHandling is left as CEF passed it.
        /// </summary>
        protected override IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            return new CustomResourceRequestHandler(customSchemeHandlerFactory);
        }

        protected bool OnRequestMediaAccessPermission(IWebBrowser browserControl, IBrowser browser, IFrame frame, string requestingUrl, MediaAccessPermissionType requestedPermissions)
        {
            if (requestedPermissions.HasFlag(MediaAccessPermissionType.DeviceVideoCapture)
            || frame.Url.Contains("sb://torvimex/")
            || frame.IsMain)
            {
                return true;
            }
            return false;
        }
        protected bool OnOpenUrlFromTab()
        {

            return true;
        }

        public bool OnRequestPermissions(IBrowser browser, string originUrl, string[] permissions)
        {
            return true;
        }

    }
    /// <summary>
    /// Where a member appears both as a public method and as an explicit interface implementation
    /// with the same signature, calls through IResourceRequestHandler reach the explicit one. This
    /// holds for OnBeforeResourceLoad and OnResourceResponse, for example.
    /// </summary>
    internal class CustomResourceRequestHandler : IResourceRequestHandler
    {
        private readonly CustomSchemeHandlerFactory customSchemeHandlerFactory;

        public CustomResourceRequestHandler(CustomSchemeHandlerFactory customSchemeHandlerFactory)
        {
            this.customSchemeHandlerFactory = customSchemeHandlerFactory;

        }

        public bool CanGetCookie(CefSharp.Cookie cookie)
        {
            return true;
        }

        public bool CanSetCookie(CefSharp.Cookie cookie)
        {
            return true;
        }

        public void GetResourceResponseHeaders(IResponse response, out long responseLength, out string redirectUrl)
        {
            responseLength = 0;
            redirectUrl = null;
        }

        public bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isRedirect)
        {
            return true;
        }

        public CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            return CefReturnValue.Continue;
        }

        public bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            return true;
        }

        public bool OnProtocolExecution(IWebBrowser chromiumWebBrowser, IBrowser browser, string url)
        {
            return true;
        }

        public bool OnQuotaRequest(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, long newSize, IRequestCallback callback)
        {
            return true;
        }

        public void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status)
        {
        }

        public void OnResourceLoadComplete(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
        }

        /// <summary>
        /// Calls made through the interface land on the explicit version further down, which
        /// returns false.
        /// </summary>
        public bool OnResourceResponse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            return true;
        }
        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// With no cookie access filter, cookies for this request are read and stored as CEF does
        /// by default.
        /// </summary>
        ICookieAccessFilter IResourceRequestHandler.GetCookieAccessFilter(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            return null;
        }

        /// <summary>
        /// Returning null lets CEF load the URL in its normal way. A handler object is returned
        /// only for local paths with a known extension that lie inside the private root.
        /// </summary>
        IResourceHandler IResourceRequestHandler.GetResourceHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            // The URL is decoded first, so the prefix and extension tests below see plain
            // characters, for example spaces in place of %20.
            var url = Ext.UrlDecode(request.Url);

            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                // Zezwalaj na ruch HTTP i HTTPS bez przechwytywania
                return null;
            }

            if (url.ToLower().IndexOf("file:\\\\\\") != -1)
            {
                url = url.Split(@"file:\\\", StringSplitOptions.None)[1];
            }
            if (url.ToLower().IndexOf("file:///") != -1)
            {
                url = url.Split(@"file:///", StringSplitOptions.None)[1];
            }


            // The extension is the text after the last dot of the lowercased URL, with any query
            // cut off. For example, "C:/app/x/song.MP3?v=2" gives "mp3".
            string[] snip = url.ToLower().Split('.');
            string extension = snip[snip.Length - 1].Split("?")[0];


            // The ".mp3" test is case-sensitive and does not ensure a MIME entry. An .mp3 with no
            // ".mp3" key in mimeTypes still returns null at the second lookup.
            if (url.EndsWith(".mp3") || CustomSchemeHandlerFactory.mimeTypes.TryGetValue("." + extension, out _))
            {
                // URLs that contain "sb:/" are not served here and fall through to the null
                // return.
                if (url.IndexOf(@"sb:/") == -1)
                {
                    if (!CustomSchemeHandlerFactory.mimeTypes.TryGetValue("." + extension, out string mimeType))
                        return null;
                    string path = url;

                    // The root is fetched again on every matching request, through a new
                    // InstalizeManager.
                    string rootPath = new sb.Instalize.InstalizeManager(null, false).GetRootPrivatePath();

                    Paths.PathNormalize(path);
                    // Files outside the root are refused, so a relative path such as "..\\x.png"
                    // cannot climb out of the private directory.
                    if (!IsInsideRoot(rootPath, path))
                        return null;
                    return new CustomResourceHandler(path, CustomSchemeHandlerFactory.mimeTypes["." + extension]);
                }
            }
            return null;
        }

        /// <summary>
        /// Both paths are made absolute before they are compared. An empty root means the current
        /// directory. Any exception from GetFullPath, for example one caused by invalid characters,
        /// counts as outside.
        /// </summary>
        private static bool IsInsideRoot(string root, string path)
        {
            try
            {
                string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(root) ? "." : root);
                // The trailing separator stops sibling folders from matching. For example,
                // "C:\\app" becomes "C:\\app\\", so "C:\\appdata\\x" fails and "C:\\app\\x"
                // passes.
                if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar))
                    basePath += System.IO.Path.DirectorySeparatorChar;
                // GetFullPath resolves ".." segments. For example, "C:\\app\\..\\secret.txt"
                // becomes "C:\\secret.txt", which fails the prefix test.
                string fullPath = System.IO.Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// With no response filter, the response body reaches the page unchanged.
        /// </summary>
        IResponseFilter IResourceRequestHandler.GetResourceResponseFilter(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            return null;
        }

        CefReturnValue IResourceRequestHandler.OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            //Dostęp do obecnie zmapowanych Nagłówków (możesz ustawiać inne żądania tylko tam)
            var headers = request.Headers;

            //Nowa wartość (lub wartość aktualizacji) nagłówka
            headers["Permissions-Policy"] = "camera=(self); microphone=(self); camera=*, microphone=*, geolocation=*, fullscreen=*, payment=*, accelerometer=*, gyroscope=*, magnetometer=*, ambient-light-sensor=*, autoplay=*, clipboard-read=*, clipboard-write=*, encrypted-media=*, midi=*, speaker=*; camera=*; microphone=*; geolocation=*; fullscreen=*; payment=*; accelerometer=*; gyroscope=*; magnetometer=*; ambient-light-sensor=*; autoplay=*; clipboard-read=*; clipboard-write=*; encrypted-media=*; midi=*; speaker=*";
            //Ustaw nowe nagłówki
            request.Headers = headers;


            // Continue lets the load go ahead at once, so the callback is never held for later.
            return CefReturnValue.Continue;
        }

        bool IResourceRequestHandler.OnProtocolExecution(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            // true would start the OS handler of any scheme a page names (mailto: is opened in OnBeforeBrowse)
            return false;
        }

        void IResourceRequestHandler.OnResourceLoadComplete(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
        }

        /// <summary>
        /// newUrl is left as it is, so redirects are followed to the target the server gave.
        /// </summary>
        void IResourceRequestHandler.OnResourceRedirect(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl)
        {

        }

        bool IResourceRequestHandler.OnResourceResponse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // true would make CEF retry the unchanged request
            return false;
        }
    }
}
