using TorviMex.SBWindow.Browser.HWND;

namespace TorviMex.SBWindow.Browser.BrowserEventHandler {

    /// <summary>
    /// Event FrameStart used for handling events connecnted with FrameLoadStart event
    /// and FrameLoadEnd
    /// </summary>
    internal class BrowserEventHandlerOther {
        public static void FrameLoadStart(CefSharpHwndHost browser) {
        }        
        public static void FrameLoadEnd(CefSharpHwndHost browser,TorviMexs window) {
        }
    }
}
