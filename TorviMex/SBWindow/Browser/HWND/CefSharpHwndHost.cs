using System.Runtime.InteropServices;
using CefSharp.Enums;
using CefSharp;
using TorviMex.sb.SDK.Information;
using CefSharp.WinForms;

namespace TorviMex.SBWindow.Browser.HWND {
    /// <summary>
    /// Represents a host for the CefSharp browser, which renders web content using the Chromium Embedded Framework (CEF).
    /// </summary>
    public class CefSharpHwndHost : System.Windows.Interop.HwndHost
    {
        /// <summary>
        /// This is the ChromiumWebBrowser object that represents the CefSharp browser instance.
        /// </summary>
        public readonly CefSharp.WinForms.ChromiumWebBrowser browser;

        /// <summary>
        /// This is an action delegate that is executed when all the Chromium windows have been closed.
        /// </summary>
        private readonly System.Action onAllWindowsClosedCallback = () => AlertManager.Info("Zamykanie przeglądarki4", "Information");
        [DllImport("user32.dll", SetLastError = true)]
        static extern nint SetParent(nint hWndChild, nint hWndNewParent);

        /// <summary>
        /// Constructor for the CefSharpHwndHost class, which takes a URL as a parameter.
        /// </summary>
        /// <param name="url">Strona lub adres URL, który chcesz załadować w przeglądarce CefSharp.</param>
        public CefSharpHwndHost(string url)
        {
            // Set the runtime style of CefSharp to Chrome
            CefSharpSettings.RuntimeStyle = CefRuntimeStyle.Chrome;

            // Initialize the CefSharp browser instance
            this.browser = new CefSharp.WinForms.ChromiumWebBrowser(url)
            {
                // Set the lifespan handler for the browser instance
                LifeSpanHandler = new LifeSpanHandler(() =>
                {
                    AlertManager.Info("Zamykanie przeglądarki", "Information");
                })
            };

            // Initialize the browser window handle
            browser.BrowserHwnd = System.IntPtr.Zero;

            // Only the sb://torvimex page (the TorviMex page or a .sbe content) and a local file opened by a
            // second start get the binding API of the registered C# objects, no web page; read when the
            // browser is made, so set before its window is built
            browser.JavascriptObjectRepository.Settings.JavascriptBindingApiAllowOrigins = new[] { "sb://torvimex/", "file:///" };
        }

        /// <summary>
        /// Creates the window that will host the CefSharp browser, and returns a handle to the window.
        /// </summary>
        /// <param name="hwndParent">hwndParent parametr jest uchwytem okna rodzica, do którego ma zostać dołączone okno CefSharp.</param>
        /// <returns>Uchwyt HwndHost</returns>
        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            SetParent(browser.Handle, hwndParent.Handle);

            return new HandleRef(this, browser.Handle);
        }

        /// <summary>
        /// Destroys the window that hosts the CefSharp browser.
        /// </summary>
        /// <param name="hwnd">Uchwyt HandleRef</param>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            this.browser.BrowserCore.Stop();
            this.browser.Dispose();
        }

        /// <summary>
        /// A helper method to handle the timeout when exiting the application.
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="timeoutMilliseconds"></param>
        /// <returns></returns>
        private static async Task TimeoutExitAsync(ChromiumWebBrowser browser,int timeoutMilliseconds)
        {
            await Task.Delay(timeoutMilliseconds);
            Console.WriteLine("Timeout elapsed, exiting...");
            AlertManager.Info("Timeout elapsed, exiting...", "Information");
            browser.BrowserCore.CloseBrowser(true);
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<int, IBrowser> ActiveBrowsers = new System.Collections.Concurrent.ConcurrentDictionary<int, IBrowser>();
    }
}
