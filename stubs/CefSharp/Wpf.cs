// Stand-in for the CefSharp library (the embedded Chromium browser, a renderer that is not rebuilt
// here), for building and running the project's logic. Only what the project's code calls is here.
// This file: namespace CefSharp.Wpf — the WPF browser control and the settings type.

namespace CefSharp.Wpf
{
    /// <summary>Settings for Cef.Initialize (keeps its values; see CefSettingsBase).</summary>
    public class CefSettings : CefSettingsBase
    {
    }

    /// <summary>
    /// WPF browser control. Without a renderer it shows nothing: a load keeps the address,
    /// scripts run in the main frame, which keeps them, and complete, and the object repository
    /// keeps what is registered. The load events are never raised, since no page ever loads.
    /// </summary>
    public class ChromiumWebBrowser : System.Windows.Controls.Control, IWebBrowser
    {
        private readonly BrowserControlCore core;

        public ChromiumWebBrowser() : this(null)
        {
        }

        public ChromiumWebBrowser(string initialAddress)
        {
            core = new BrowserControlCore(this, initialAddress);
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

        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }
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
