#pragma warning disable CA1416
using CefSharp;
using CefSharp.Wpf;
using Jering.Javascript.NodeJS;
using LibreHardwareMonitor.Hardware;
using Microsoft.Win32;
using TorviMex.Log;
using TorviMex.sb.ATP;
using TorviMex.sb.ATPI.Aplication;
using TorviMex.sb.ATPI.Computer;
using TorviMex.sb.ATPI.Cookie;
using TorviMex.sb.ATPI.Cryptography;
using TorviMex.sb.ATPI.Image;
using TorviMex.sb.ATPI.Network;
using TorviMex.sb.ATPI.Notyfication;
using TorviMex.sb.Info;
using TorviMex.sb.InputEmulation;
using TorviMex.sb.Instalize;
using TorviMex.sb.Localization;
using TorviMex.sb.Runtime;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.Application;
using TorviMex.sb.SDK.Audio;
using TorviMex.sb.SDK.Database;
using TorviMex.sb.SDK.Debuging;
using TorviMex.sb.SDK.Filters;
using TorviMex.sb.SDK.Hardware;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Input;
using TorviMex.sb.SDK.Irc;
using TorviMex.sb.SDK.Lang;
using TorviMex.sb.SDK.Network;
using TorviMex.sb.SDK.Package;
using TorviMex.sb.SDK.Profile;
using TorviMex.sb.SDK.Protocol;
using TorviMex.sb.SDK.Screen;
using TorviMex.sb.SDK.Scrips;
using TorviMex.sb.SDK.Serial;
using TorviMex.sb.SDK.System;
using TorviMex.sb.SDK.System.Cpu;
using TorviMex.sb.SDK.System.MathA;
using TorviMex.sb.SDK.Tor;
using TorviMex.sb.SDK.Trash;
using TorviMex.sb.SDK.WSL;
using TorviMex.sb.Window;
using TorviMex.SBWindow.Browser.Share;
using TorviMex.SBWindow.Crash;
using TorviMex.SBWindow.End;
using TorviMex.SBWindow.Pages;
using TorviMex.Service.Redirect;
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
        public bool isRunning = false;
        protected System.Threading.Thread ThreadKeyboardd;
        public TorviMex.sb.SDK.Log Logs = TorviMex.sb.SDK.Package.Database.Get("Logs");
        public ChromiumWebBrowser browser;
        public ChromiumWebBrowser browserDev;
        public string browserUserAgent = "";
        public bool devtoolsLoaded = false;

        public WebSocketServerHost WSSH;
        public WebSocketServerHost WSSHReserve;
        public NetworkCommunicatorSB NCSB = new NetworkCommunicatorSB();
        public short WSPORT;
        public short WSPORTOTHER;
        public TorviMexStartupInformation startupInformation;
        public ProfileManager profileManager;
        public PackageManager packageManager;
        public bool isSB;
        public ScreenManager screenManager;

        public string[] commandLineArgs;

        /// <summary>
        /// This signature matches UnhandledExceptionEventHandler, so the method can be attached to
        /// AppDomain.CurrentDomain.UnhandledException.
        /// </summary>
        public void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
        }
        public async void InitBrowser()
        {
        }

        public void SB_Load(object sender, EventArgs e)
        {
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
