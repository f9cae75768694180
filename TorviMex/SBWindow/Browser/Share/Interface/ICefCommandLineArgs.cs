using CefSharp.Wpf;

namespace TorviMex.SBWindow.Browser.Share.Interface {
    interface ICefCommandLineArgs {
        /// <summary>
        /// initialize the CefSharp cofiguration
        /// </summary>
        /// <param name="settings"></param>
        public void Init(CefSettings settings) { }
    }
}
