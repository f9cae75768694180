/*
 * The main window starts the browser host for either the TorviMex page or a custom .sbe
 * application. On load it checks the command line: a file argument while another process of the
 * same name runs is sent over a pipe to that instance, and this one shuts down. Otherwise it
 * starts a background pipe server and calls InitBrowser. InitBrowser builds the package, startup
 * and profile managers, then configures and initializes CEF. It then creates the browser, two
 * WebSocket servers, and the JS objects and frame handlers picked by isSB. Closing the window
 * hands it to SB_WindowCloseds, which ends the app explicitly.
 */
#pragma warning disable CA1416
using CefSharp;
using CefSharp.Wpf;
using Jering.Javascript.NodeJS;
using LibreHardwareMonitor.Hardware;
using Microsoft.Win32;
using TorviMex.sb.ATPI.Aplication;
using TorviMex.sb.ATPI.Computer;
using TorviMex.sb.ATPI.Cookie;
using TorviMex.sb.ATPI.Cryptography;
using TorviMex.sb.ATPI.Image;
using TorviMex.sb.ATPI.Network;
using TorviMex.sb.ATPI.Notyfication;
using TorviMex.sb.ATPI.Save;
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Instalize;
using TorviMex.sb.SDK.IO;
using TorviMex.sb.SDK.Network;
using TorviMex.sb.SDK.Package;
using TorviMex.sb.SDK.Profile;
using TorviMex.sb.Transport;
using TorviMex.SBWindow.Browser;
using TorviMex.SBWindow.Browser.BrowserEventHandler;
using TorviMex.SBWindow.Browser.DelegateJSObject;
using TorviMex.SBWindow.Browser.HWND;
using TorviMex.SBWindow.Browser.Share;
using TorviMex.SBWindow.Crash;
using TorviMex.SBWindow.End;
using TorviMex.SBWindow.Pages;
using Serilog.Events;
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.WebSockets;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Forms;

using MessageBox = System.Windows.MessageBox;

namespace TorviMex.SBWindow
{
    public partial class TorviMexs : Window
    {
        public bool isMaxymalized = false;
        /// <summary>
        /// Set to true only as the last step of InitBrowser, after the browser, servers and screen
        /// are all set up.
        /// </summary>
        public bool isRunning = false;
        protected System.Threading.Thread ThreadKeyboardd;
        public TorviMex.sb.SDK.Log Logs = new TorviMex.sb.SDK.Log();
        public CefSharpHwndHost browser;
        public CefSharpHwndHost browserDev;
        /// <summary>
        /// Stays empty unless set elsewhere, and it is what the crash report receives.
        /// </summary>
        public string browserUserAgent = "";
        /// <summary>
        /// Becomes true only in debug mode, once the DevTools window has been opened.
        /// </summary>
        public bool devtoolsLoaded = false;

        public WebSocketServerHost WSSH;
        public WebSocketServerHost WSSHReserve;
        public NetworkCommunicatorSB NCSB = new NetworkCommunicatorSB();
        /// <summary>
        /// Both ports go to their own WebSocketServerHost, and for the TorviMex page also to
        /// FrameLoadStart, so the page and the servers use the same numbers.
        /// </summary>
        public short WSPORT = 4445;
        public short WSPORTOTHER = 4446;
        public TorviMexStartupInformation startupInformation;
        public ProfileManager profileManager;
        public PackageManager packageManager;
        public bool isSB;
        public ScreenManager screenManager;

        /// <summary>
        /// Filled in SB_Load before InitBrowser runs, and InitBrowser reads it right away, so that
        /// order must be kept.
        /// </summary>
        public string[] commandLineArgs;

        /// <summary>
        /// The CEF log file in the log folder (CefSettings.LogFile), saved again on closing.
        /// </summary>
        public const string CefLogFileName = "Cef.log";

        public TorviMexs()
        {
            InitializeComponent();
            // Hooked in the constructor so that failures from the window's load and browser setup
            // onward reach the crash report.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;
            Loaded += SB_Load;
            // The app ends only by the Shutdown of SB_WindowCloseds, after saving, not with the last window
            System.Windows.Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            // Wiring the close handler here rather than in SB_Load means it runs even when SB_Load
            // shut down early to forward a file.
            Closed += (sender, e) => new SB_WindowCloseds().SB_WindowClosed(this);
        }

        /// <summary>
        /// This signature matches UnhandledExceptionEventHandler, so the method can be attached to
        /// AppDomain.CurrentDomain.UnhandledException.
        /// </summary>
        public void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            CrashReport.Crash((Exception)e.ExceptionObject, browserUserAgent);
        }
        public async void InitBrowser()
        {
            Config.Config config = new Config.Config();
            Debugger.IsDebug(config.IsDebug);
            InstalizeManager instalize = new InstalizeManager(commandLineArgs);

            // Content: the TorviMex page from Root_Private, or a .sbe file given as the second argument
            sb.ATPI.SBExeCustomAplication.SBExeCustomAplication content = new sb.ATPI.SBExeCustomAplication.SBExeCustomAplication(commandLineArgs.Length > 1 ? commandLineArgs[1] : "");
            // For a custom application, package.json is looked up next to its file. If
            // content.Path is C:\apps\demo.sbe, GetDirectoryName gives C:\apps and the manifest
            // read is C:\apps\package.json. Otherwise it is read from the Root_Private folder.
            packageManager = new PackageManager(System.IO.Path.Combine(content.isCustom() ? System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(content.Path)) : instalize.GetRootPrivatePath(), "package.json"));
            startupInformation = new TorviMexStartupInformation(commandLineArgs, packageManager, config, instalize, Logs);
            profileManager = new ProfileManager(startupInformation, packageManager, instalize);
            // The timed backup of the profile, every five minutes while the window runs
            _ = new sb.SDK.BackUp.BackUpManger(instalize.GetProfileFolderPath(), instalize.GetProfileTempFolderPath()).SaveBackUp();
            // This one flag later picks the scheme root, the JS object set, the frame handlers and
            // the screen setup.
            isSB = startupInformation.IsMainPath();

            // CEF
            CefSettings settings = new CefSettings();
            new CefCommandLineArgs().Init(settings);
            // The root cache and the cache both point at the profile folder, so browser data lives
            // with the profile that the timed backup copies.
            settings.RootCachePath = profileManager.GetProfileFolder();
            settings.CachePath = profileManager.GetProfileFolder();
            // The folder path and file name are joined by plain concatenation, so the folder path
            // needs its trailing separator for Cef.log to land inside it.
            settings.LogFile = instalize.GetLogFolderPath() + CefLogFileName;
            // This port must match the DevTools address opened near the end of InitBrowser.
            if (config.IsDebug)
                settings.CefCommandLineArgs["remote-debugging-port"] = "8088";
            // sb://torvimex/ serves Root_Private for the TorviMex page, else the content's own folder
            CustomSchemeHandlerFactory schemeHandlerFactory = new CustomSchemeHandlerFactory(isSB ? instalize.GetRootPrivatePath() : startupInformation.GetConfigPath());
            settings.RegisterScheme(new CefCustomScheme { SchemeName = "sb", SchemeHandlerFactory = schemeHandlerFactory });
            // This runs before Cef.Initialize, while CEF has not yet opened the profile.
            RestoreBrowseSession.RemoveSession(instalize.GetProfileDefaultSession());
            // CefSharp reads the settings once here, so every setting and scheme registration
            // above must come before this call.
            Cef.Initialize(settings);

            // Browser
            browser = new CefSharpHwndHost("sb://torvimex/" + startupInformation.GetFileName());
            // The request handler gets the same factory that serves the sb scheme, so both use the
            // same root folder.
            browser.browser.RequestHandler = new CustomRequestHandler(schemeHandlerFactory);
            browser.browser.MenuHandler = new CustomMenuHandler();
            browser.browser.PermissionHandler = new CustomPermissionHandler();
            ((System.Windows.Controls.Grid)Content).Children.Add(browser);

            // WebSocket servers
            WSSH = new WebSocketServerHost(WSPORT, browser);
            // Both servers are bound to the same browser, on 4445 and 4446.
            WSSHReserve = new WebSocketServerHost(WSPORTOTHER, browser);

            // The page's JS objects and frame events
            if (isSB)
            {
                new DelegateJSObjectSB(browser, this, instalize, config.IsDebug).Delegate();
                BrowserEventHandlerSB.FrameLoadStart(browser, WSPORT, WSPORTOTHER);
                BrowserEventHandlerSB.FrameLoadEnd(browser, this);
            }
            else
            {
                new DelegateJSObjectOther(browser, this, instalize, config.IsDebug).Delegate();
                BrowserEventHandlerOther.FrameLoadStart(browser);
                BrowserEventHandlerOther.FrameLoadEnd(browser, this);
            }
            // The script is built once and then run after each main-frame load, so reloads and
            // navigations get it again while subframes are skipped.
            string webData = new InstalizeSBWebData(instalize, config).Get();
            browser.browser.FrameLoadEnd += (sender, args) =>
            {
                if (args.Frame.IsMain)
                    args.Frame.ExecuteJavaScriptAsync(webData);
            };

            // Screen
            screenManager = new ScreenManager();
            // The TorviMex page restores its screen layout from saved SB data, while other
            // applications get a fixed style.
            if (isSB)
                screenManager.Init(new SBSaveDataManager().GetSBdataRaw(), this);
            else
                screenManager.SetOtherAppScreenStyle(this);

            // DevTools
            if (config.IsDebug)
            {
                // This connects to CEF's remote debugging port set above and is opened in a
                // separate window.
                browserDev = new CefSharpHwndHost("http://localhost:8088");
                DevTools.LoadedStateChanged(browserDev, this);
                new Window() { Title = "DevTools", Content = browserDev }.Show();
                devtoolsLoaded = true;
            }
            isRunning = true;
        }

        public async void SB_Load(object sender, EventArgs e)
        {
            commandLineArgs = Environment.GetCommandLineArgs();

            // A second start with a file hands it to the running instance and ends
            if (commandLineArgs.Length > 1 && System.IO.File.Exists(commandLineArgs[1]) && System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                await PipeClient.SendFilePathToRunningInstance(commandLineArgs[1]);
                System.Windows.Application.Current.Shutdown();
                return;
            }
            // The pipe server runs off the UI thread, so each received path is marshalled through
            // Dispatcher.Invoke before it touches the window.
            PipeServer pipeServer = new PipeServer() { PathReceived = path => Dispatcher.Invoke(() => OSFileDelegateToSB.OpenAplicationTorviMexFromOSPath(this, path)) };
            // As a background thread it does not keep the process alive once the app shuts down.
            new System.Threading.Thread(pipeServer.RunPipeServer) { IsBackground = true }.Start();

            InitBrowser();
        }

        /// <summary>
        /// Marks the member as Windows-only for the platform analyzer. CA1416 is also suppressed
        /// for this whole file.
        /// </summary>
        [SupportedOSPlatform("windows5.1.2600")]
        private void DllMain()
        {
        }

        [System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        private void UpdateData()
        {
        }
    }
}
#pragma warning restore CA1416
