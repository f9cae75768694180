// Stand-in for the CefSharp library (the embedded Chromium browser, a renderer that is not rebuilt
// here), for building and running the project's logic. Only what the project's code calls is here.
// This file: namespace CefSharp — start-up (Cef, settings, schemes), the browser and its frames,
// script calls and the JavaScript object repository; namespace CefSharp.JavascriptBinding — its
// settings.

using System.Collections.ObjectModel;
using CefSharp.Enums;
using CefSharp.JavascriptBinding;

namespace CefSharp
{
    /// <summary>Start-up of the browser engine: records the settings it is given.</summary>
    public static class Cef
    {
        private static readonly object Gate = new object();

        /// <summary>True after a successful Initialize, until Shutdown.</summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>The settings given to the first successful Initialize (null before).</summary>
        public static CefSettingsBase Settings { get; private set; }

        /// <summary>
        /// Records the settings and returns true. A second call while initialized returns false
        /// and keeps the first settings.
        /// </summary>
        public static bool Initialize(CefSettingsBase settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));
            lock (Gate)
            {
                if (IsInitialized) return false;
                Settings = settings;
                IsInitialized = true;
                return true;
            }
        }

        /// <summary>Ends the engine: IsInitialized becomes false (the recorded settings stay).</summary>
        public static void Shutdown()
        {
            lock (Gate) IsInitialized = false;
        }
    }

    /// <summary>Process-wide options set before any browser is made.</summary>
    public static class CefSharpSettings
    {
        public static CefRuntimeStyle RuntimeStyle { get; set; }
    }

    /// <summary>Settings given to Cef.Initialize; they keep the values set on them.</summary>
    public abstract class CefSettingsBase
    {
        private readonly List<CefCustomScheme> schemes = new List<CefCustomScheme>();

        /// <summary>Command-line switches for the engine, name to value.</summary>
        public CommandLineArgDictionary CefCommandLineArgs { get; } = new CommandLineArgDictionary();

        /// <summary>The schemes registered with RegisterScheme, in order.</summary>
        public ReadOnlyCollection<CefCustomScheme> CefCustomSchemes => schemes.AsReadOnly();

        public string CachePath { get; set; }
        public string RootCachePath { get; set; }
        public string LogFile { get; set; }

        /// <summary>Keeps the scheme (with its handler factory) in CefCustomSchemes.</summary>
        public void RegisterScheme(CefCustomScheme scheme)
        {
            if (scheme == null) throw new ArgumentNullException(nameof(scheme));
            schemes.Add(scheme);
        }
    }

    /// <summary>Command-line switches: a dictionary from switch name to value.</summary>
    public class CommandLineArgDictionary : Dictionary<string, string>
    {
        /// <summary>Adds a switch that has no value of its own; it is stored with the value "1".</summary>
        public void Add(string name)
        {
            Add(name, "1");
        }
    }

    /// <summary>A custom URL scheme (e.g. sb://) answered by a scheme handler factory.</summary>
    public class CefCustomScheme
    {
        public string SchemeName { get; set; }
        public string DomainName { get; set; }
        public ISchemeHandlerFactory SchemeHandlerFactory { get; set; }
    }

    /// <summary>What both browser controls (WPF and WinForms) have in common.</summary>
    public interface IWebBrowser
    {
        string Address { get; }
        ILifeSpanHandler LifeSpanHandler { get; set; }
        IJavascriptObjectRepository JavascriptObjectRepository { get; }
        void Load(string url);
        IBrowser GetBrowser();
    }

    /// <summary>A browser instance behind a browser control.</summary>
    public interface IBrowser
    {
        IFrame MainFrame { get; }
        IFrame GetFrameByName(string name);
        void Stop();
        void CloseBrowser(bool forceClose);
    }

    /// <summary>A frame of a page (the main frame or a child frame).</summary>
    public interface IFrame
    {
        bool IsMain { get; }
        string Name { get; }
        string Url { get; }
        void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1);
        Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1);
    }

    /// <summary>The result of evaluating a script.</summary>
    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Result { get; set; }
    }

    /// <summary>
    /// Stand-in browser instance: no renderer. It has a main frame, child frames looked up by
    /// name, and a closed state; closing tells the owner's life-span handler.
    /// </summary>
    public class StandInBrowser : IBrowser
    {
        private readonly Dictionary<string, StandInFrame> frames = new Dictionary<string, StandInFrame>(StringComparer.Ordinal);
        private readonly StandInFrame mainFrame;

        public StandInBrowser(IWebBrowser owner)
        {
            Owner = owner;
            mainFrame = new StandInFrame(this, string.Empty, true);
        }

        /// <summary>The browser control this browser belongs to (may be null).</summary>
        public IWebBrowser Owner { get; }

        public IFrame MainFrame => mainFrame;

        /// <summary>True once CloseBrowser has run.</summary>
        public bool IsClosed { get; private set; }

        /// <summary>
        /// The frame with this name: the main frame for null or "", else the child frame of that
        /// name (the stand-in has no page to list frames from, so a child frame is made on first
        /// use and kept).
        /// </summary>
        public IFrame GetFrameByName(string name)
        {
            if (string.IsNullOrEmpty(name)) return mainFrame;
            lock (frames)
            {
                if (!frames.TryGetValue(name, out StandInFrame frame))
                {
                    frame = new StandInFrame(this, name, false);
                    frames.Add(name, frame);
                }
                return frame;
            }
        }

        /// <summary>Keeps the address as the main frame's URL.</summary>
        public void Load(string url)
        {
            mainFrame.Url = url;
        }

        /// <summary>Stops loading: the stand-in renders nothing, so there is nothing to stop.</summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Closes the browser once: the owner's life-span handler gets DoClose, then OnBeforeClose.
        /// </summary>
        public void CloseBrowser(bool forceClose)
        {
            if (IsClosed) return;
            IsClosed = true;
            ILifeSpanHandler handler = Owner?.LifeSpanHandler;
            if (handler != null)
            {
                handler.DoClose(Owner, this);
                handler.OnBeforeClose(Owner, this);
            }
        }
    }

    /// <summary>Stand-in frame: keeps every script run in it, in order.</summary>
    public class StandInFrame : IFrame
    {
        private readonly List<string> scripts = new List<string>();

        public StandInFrame(IBrowser browser, string name, bool isMain)
        {
            Browser = browser;
            Name = name;
            IsMain = isMain;
        }

        public IBrowser Browser { get; }
        public bool IsMain { get; }
        public string Name { get; }
        public string Url { get; set; } = string.Empty;

        /// <summary>The scripts executed or evaluated in this frame, in order.</summary>
        public IReadOnlyList<string> Scripts
        {
            get { lock (scripts) return scripts.ToArray(); }
        }

        /// <summary>Keeps the script.</summary>
        public void ExecuteJavaScriptAsync(string code, string scriptUrl = "about:blank", int startLine = 1)
        {
            lock (scripts) scripts.Add(code);
        }

        /// <summary>Keeps the script and completes with Success true and Result null.</summary>
        public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1)
        {
            lock (scripts) scripts.Add(script);
            return Task.FromResult(new JavascriptResponse { Success = true, Result = null });
        }
    }

    /// <summary>How an object is bound to JavaScript.</summary>
    public class BindingOptions
    {
        /// <summary>The default binding.</summary>
        public static BindingOptions DefaultBinder => new BindingOptions();
    }

    /// <summary>The objects a browser exposes to its pages, by name.</summary>
    public interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }
        void Register(string name, object objectToBind, BindingOptions options = null);
        bool IsBound(string name);
        bool UnRegister(string name);
        void UnRegisterAll();
    }

    /// <summary>Keeps what is registered under its name.</summary>
    public class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>(StringComparer.Ordinal);

        /// <summary>The binding settings (they keep the values set on them).</summary>
        public JavascriptBindingSettings Settings { get; } = new JavascriptBindingSettings();

        /// <summary>Registers the object under the name; a name already bound is an error.</summary>
        public void Register(string name, object objectToBind, BindingOptions options = null)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A name is needed.", nameof(name));
            lock (objects)
            {
                if (objects.ContainsKey(name))
                    throw new ArgumentException($"An object is already registered under the name '{name}'.", nameof(name));
                objects.Add(name, objectToBind);
            }
        }

        public bool IsBound(string name)
        {
            if (name == null) return false;
            lock (objects) return objects.ContainsKey(name);
        }

        public bool UnRegister(string name)
        {
            if (name == null) return false;
            lock (objects) return objects.Remove(name);
        }

        public void UnRegisterAll()
        {
            lock (objects) objects.Clear();
        }

        /// <summary>The registered objects by name (a copy).</summary>
        public IReadOnlyDictionary<string, object> BoundObjects
        {
            get { lock (objects) return new Dictionary<string, object>(objects, StringComparer.Ordinal); }
        }
    }

    public class FrameLoadStartEventArgs : EventArgs
    {
        public FrameLoadStartEventArgs(IFrame frame) { Frame = frame; }
        public IFrame Frame { get; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IFrame frame) { Frame = frame; }
        public IFrame Frame { get; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading) { IsLoading = isLoading; }
        public bool IsLoading { get; }
    }

    /// <summary>
    /// The state both browser controls share: address, object repository and the stand-in
    /// browser.
    /// </summary>
    internal sealed class BrowserControlCore
    {
        public BrowserControlCore(IWebBrowser owner, string address)
        {
            Browser = new StandInBrowser(owner);
            if (!string.IsNullOrEmpty(address)) Load(address);
        }

        public StandInBrowser Browser { get; }
        public JavascriptObjectRepository Repository { get; } = new JavascriptObjectRepository();
        public string Address { get; private set; }

        public void Load(string url)
        {
            Address = url;
            Browser.Load(url);
        }
    }
}

namespace CefSharp.JavascriptBinding
{
    /// <summary>Settings of the JavaScript binding; they keep the values set on them.</summary>
    public class JavascriptBindingSettings
    {
        /// <summary>
        /// The origins (e.g. "https://example.com/") whose frames get the binding API; null gives
        /// it to every origin.
        /// </summary>
        public string[] JavascriptBindingApiAllowOrigins { get; set; }
    }
}
