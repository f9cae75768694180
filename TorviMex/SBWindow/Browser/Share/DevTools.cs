using CefSharp;
using TorviMex.SBWindow.Browser.HWND;

namespace TorviMex.SBWindow.Browser.Share {
    
    /// <summary>
    ///  The DevTools class
    /// is used for handling events that occur when the
    /// DevTools browser LoadingStateChangedEvent event is triggered
    /// and for executing JavaScript code.
    /// </summary>
    class DevTools
    {

        /// <summary>
        /// Loaded StateChanged used for loading devtools
        /// </summary>
        /// <param name="browserDev"></param>
        /// <param name="window"></param>
        public static void LoadedStateChanged(CefSharpHwndHost browserDev, TorviMexs window)
        {
            browserDev.browser.LoadingStateChanged += (sender, args) =>
            {
                if (!args.IsLoading)
                {
                    _ = window.Dispatcher.Invoke(async () =>
                    {
                        browserDev.browser.GetMainFrame().ExecuteJavaScriptAsync("allow pasting", "about:blank", 1);
                    });
                }
            };
        }
    }
}
