using CefSharp;

namespace TorviMex.SBWindow.Browser.HWND {
    /// <summary>
    /// Runs the given action when the browser closes; closing and pop-ups go on as usual.
    /// </summary>
    public class LifeSpanHandler : ILifeSpanHandler
    {
        private readonly System.Action onBeforeClose;

        public LifeSpanHandler(System.Action onBeforeClose)
        {
            this.onBeforeClose = onBeforeClose;
        }

        public bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
            return false;
        }

        public void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
        }

        public void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
            onBeforeClose();
        }

        public bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, bool userGesture, out IWebBrowser newBrowser)
        {
            newBrowser = null;
            return false;
        }
    }
}
