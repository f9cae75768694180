// Stand-in for the CefSharp library (the embedded Chromium browser, a renderer that is not rebuilt
// here), for building and running the project's logic. Only what the project's code calls is here.
// This file: namespace CefSharp.WinForms — the WinForms browser control (a Control, so it can be
// hosted with host.Child = browser).

using System.ComponentModel;

namespace CefSharp.WinForms
{
    /// <summary>
    /// WinForms browser control. Without a renderer it shows nothing: a load keeps the address,
    /// scripts run in the main frame, which keeps them, and complete, and the object repository
    /// keeps what is registered. The load events are never raised, since no page ever loads.
    /// </summary>
    public class ChromiumWebBrowser : System.Windows.Forms.Control, IWebBrowser
    {
        private readonly BrowserControlCore core;

        public ChromiumWebBrowser(string address = null)
        {
            core = new BrowserControlCore(this, address);
        }

#pragma warning disable CS0067 // raised by a renderer, which the stand-in has not
        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
#pragma warning restore CS0067

        /// <summary>The address last loaded.</summary>
        public string Address => core.Address;

        public IJavascriptObjectRepository JavascriptObjectRepository => core.Repository;

        public IBrowser BrowserCore => core.Browser;

        /// <summary>The native window of the browser (kept as set).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntPtr BrowserHwnd { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IRequestHandler RequestHandler { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContextMenuHandler MenuHandler { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPermissionHandler PermissionHandler { get; set; }

        /// <summary>Keeps the address.</summary>
        public void Load(string url) => core.Load(url);

        /// <summary>Keeps the address.</summary>
        public void LoadUrl(string url) => core.Load(url);

        public IBrowser GetBrowser() => core.Browser;

        public IFrame GetMainFrame() => core.Browser.MainFrame;

        /// <summary>Runs the script in the main frame (kept there).</summary>
        public void ExecuteScriptAsync(string script) => GetMainFrame().ExecuteJavaScriptAsync(script);

        /// <summary>Evaluates the script in the main frame (kept there); completes with Success true.</summary>
        public Task<JavascriptResponse> EvaluateScriptAsync(string script) => GetMainFrame().EvaluateScriptAsync(script);
    }
}
