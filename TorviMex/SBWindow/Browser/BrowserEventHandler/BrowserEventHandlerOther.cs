using TorviMex.SBWindow.Browser.HWND;

namespace TorviMex.SBWindow.Browser.BrowserEventHandler {

    /// <summary>
    /// Event FrameStart used for handling events connecnted with FrameLoadStart event
    /// and FrameLoadEnd
    /// </summary>
    internal class BrowserEventHandlerOther {
        public static void FrameLoadStart(CefSharpHwndHost browser) {
            // As for the TorviMex page: a file dropped onto the page is not opened by the browser.
            browser.browser.FrameLoadStart += (sender, args) => {
                args.Frame.ExecuteJavaScriptAsync(@"window.addEventListener('dragover', function(e) { e.preventDefault(); });
            window.addEventListener('drop', function(e) { e.preventDefault(); });");
            };
        }        
        public static void FrameLoadEnd(CefSharpHwndHost browser,TorviMexs window) {
            // The user agent for the crash report, set on the UI thread.
            browser.browser.FrameLoadEnd += (sender, args) => {
                window.Dispatcher.BeginInvoke(new Action(async () => {
                    window.browserUserAgent = await BrowserEventHandlerSB.GetBrowserUserAgentAsync(browser);
                }));
            };
        }
    }
}
