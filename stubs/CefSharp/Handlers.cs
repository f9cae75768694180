// Stand-in for the CefSharp library (the embedded Chromium browser, a renderer that is not rebuilt
// here), for building and running the project's logic. Only what the project's code calls,
// implements or overrides is here.
// This file: namespace CefSharp — the handler interfaces the project implements (each with the
// members the project's classes implement), requests, resources and the enums they name.

using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace CefSharp
{
    // ---- Life span -------------------------------------------------------------------------

    /// <summary>Told when a browser is made, asked to close, closes, or wants a pop-up.</summary>
    public interface ILifeSpanHandler
    {
        /// <summary>Asked when the browser is closing; the stand-in calls it from CloseBrowser.</summary>
        bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser);

        /// <summary>Told after the browser is made.</summary>
        void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser);

        /// <summary>Told just before the browser closes; the stand-in calls it from CloseBrowser.</summary>
        void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser);

        /// <summary>Asked before a pop-up opens: true cancels it; newBrowser may host it.</summary>
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, bool userGesture, out IWebBrowser newBrowser);
    }

    // ---- Context menu ----------------------------------------------------------------------

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }

    public interface IContextMenuParams
    {
    }

    /// <summary>The items of a context menu.</summary>
    public interface IMenuModel
    {
        /// <summary>Removes every item.</summary>
        bool Clear();
    }

    public interface IRunContextMenuCallback
    {
    }

    /// <summary>A context-menu command id (no values are named by the project).</summary>
    public enum CefMenuCommand
    {
    }

    [Flags]
    public enum CefEventFlags
    {
        None = 0,
    }

    // ---- Permissions -----------------------------------------------------------------------

    public interface IPermissionHandler
    {
        bool OnRequestMediaAccessPermission(IWebBrowser browserControl, IBrowser browser, IFrame frame, string requestingUrl, MediaAccessPermissionType requestedPermissions, IMediaAccessCallback callback);
        void OnPermissionRequest(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        void OnPermissionRequestCanceled(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        void OnDismissPermissionPrompt(IWebBrowser chromiumWebBrowser, IBrowser browser, ulong promptId, PermissionRequestResult result);
        bool OnShowPermissionPrompt(IWebBrowser chromiumWebBrowser, IBrowser browser, ulong promptId, string requestingOrigin, PermissionRequestType requestedPermissions, IPermissionPromptCallback callback);
    }

    public interface IMediaAccessCallback
    {
    }

    public interface IPermissionPromptCallback
    {
        /// <summary>Answers the permission prompt with this result.</summary>
        void Continue(PermissionRequestResult result);
    }

    [Flags]
    public enum MediaAccessPermissionType
    {
        None = 0,
        DeviceVideoCapture = 1,
    }

    /// <summary>How a permission prompt ended.</summary>
    public enum PermissionRequestResult
    {
        Deny = 1,
    }

    [Flags]
    public enum PermissionRequestType
    {
        None = 0,
    }

    // ---- Requests --------------------------------------------------------------------------

    /// <summary>Decides about navigations, client certificates and per-request handlers.</summary>
    public interface IRequestHandler
    {
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
        bool OnSelectClientCertificate(IWebBrowser chromiumWebBrowser, IBrowser browser, bool isProxy, string host, int port, X509Certificate2Collection certificates, ISelectClientCertificateCallback callback);
        IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling);
    }

    /// <summary>Handles one resource request.</summary>
    public interface IResourceRequestHandler : IDisposable
    {
        ICookieAccessFilter GetCookieAccessFilter(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request);
        IResourceHandler GetResourceHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request);
        IResponseFilter GetResourceResponseFilter(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response);
        CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback);
        bool OnProtocolExecution(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request);
        void OnResourceLoadComplete(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength);
        void OnResourceRedirect(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl);
        bool OnResourceResponse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response);
    }

    /// <summary>A request: its URL and headers (setting Headers replaces them).</summary>
    public interface IRequest
    {
        string Url { get; }
        NameValueCollection Headers { get; set; }
    }

    public interface IResponse
    {
    }

    public interface IRequestCallback
    {
    }

    public interface ISelectClientCertificateCallback
    {
        /// <summary>Answers the request with this certificate.</summary>
        void Select(X509Certificate2 certificate);
    }

    public interface ISslInfo
    {
    }

    public interface ICookieAccessFilter
    {
    }

    public interface IResponseFilter
    {
    }

    /// <summary>A browser cookie.</summary>
    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Whether a resource load goes on.</summary>
    public enum CefReturnValue
    {
        Cancel,
        Continue,
    }

    /// <summary>A network error code (no values are named by the project).</summary>
    public enum CefErrorCode
    {
    }

    /// <summary>How a render process ended (no values are named by the project).</summary>
    public enum CefTerminationStatus
    {
    }

    /// <summary>How a request ended (no values are named by the project).</summary>
    public enum UrlRequestStatus
    {
    }

    // ---- Resources and schemes -------------------------------------------------------------

    /// <summary>Answers a resource request with a stream of a given mime type.</summary>
    public interface IResourceHandler : IDisposable
    {
        string MimeType { get; }
        int StatusCode { get; }
        Stream Stream { get; }
    }

    /// <summary>Makes the resource handler for a request to a custom scheme.</summary>
    public interface ISchemeHandlerFactory
    {
        IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request);
    }

    /// <summary>
    /// Answers a request from a stream, or from a file opened when its stream is first read.
    /// </summary>
    public class ResourceHandler : IResourceHandler
    {
        private Stream stream;

        public ResourceHandler(string mimeType = "text/html", Stream stream = null)
        {
            MimeType = mimeType;
            this.stream = stream;
        }

        public virtual string MimeType { get; set; }
        public virtual int StatusCode { get; set; } = 200;
        public virtual string StatusText { get; set; } = "OK";
        public virtual NameValueCollection Headers { get; set; } = new NameValueCollection();

        /// <summary>The file this handler answers with (null when it was given a stream).</summary>
        public string FilePath { get; private set; }

        /// <summary>The content; for a handler made from a file path, the file opened for reading.</summary>
        public virtual Stream Stream
        {
            get
            {
                if (stream == null && FilePath != null)
                    stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                return stream;
            }
            set { stream = value; }
        }

        /// <summary>A handler answering with the file at the path, as the given mime type.</summary>
        public static ResourceHandler FromFilePath(string fileName, string mimeType)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            return new ResourceHandler(mimeType) { FilePath = fileName };
        }

        /// <summary>A handler answering with the stream, as the given mime type.</summary>
        public static ResourceHandler FromStream(Stream stream, string mimeType = "text/html")
        {
            return new ResourceHandler(mimeType, stream);
        }

        public virtual void Dispose()
        {
            stream?.Dispose();
            stream = null;
        }
    }
}
