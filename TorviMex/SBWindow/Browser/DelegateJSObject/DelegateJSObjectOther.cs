using TorviMex.SBWindow.Browser.DelegateJSObject.Interface;
using TorviMex.SBWindow.Browser.HWND;
using CefSharp;
using TorviMex.sb.FileSystem;
using TorviMex.sb.ATPI.Aplication;

namespace TorviMex.SBWindow.Browser.DelegateJSObject {
    internal class DelegateJSObjectOther : IDelegateJSObject {
        protected readonly CefSharpHwndHost browser;
        protected readonly TorviMexs window;
        protected readonly sb.Instalize.InstalizeManager instalize;
        private bool IsDebug;
        public DelegateJSObjectOther(CefSharpHwndHost browser,TorviMexs window, sb.Instalize.InstalizeManager instalize,bool isDebug) {
            this.browser = browser;
            this.window = window;
            this.instalize = instalize;
            IsDebug = isDebug;
        }

        public void Delegate() {
            browser.browser.JavascriptObjectRepository.Register("FileSystemSB", new FileSystemSB(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("WindowHelperSB", new TorviMex.sb.ATPI.WindowAplication.WindowExternals(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NodeJsCommunication", new sb.ATPI.SBExeCustomAplication.NodeJsCommunication(instalize.GetAplicationStartupPath(), instalize.GetRootPrivatePath(), instalize.GetAplicationFromStartupPath(), window.isSB, IsDebug), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("PythonCommunication", new sb.SDK.ScriptExecutionHandler.PythonCommunication(instalize.GetAplicationStartupPath(), instalize.GetRootPrivatePath(), instalize.GetAplicationFromStartupPath(), window.isSB, IsDebug), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ShellManagerSB", new sb.ATPI.SchelScript.ShellManager(browser), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ComputerInfoSB", new sb.ATPI.Computer.ComputerInfo(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NetworkInfoSB", new sb.ATPI.Network.NetworkInfo(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NotyficationSB", new sb.ATPI.Notyfication.NotyficationSB(window, window.startupInformation, window.packageManager,instalize), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("CryptographySB", new sb.ATPI.Cryptography.Cryptography(), BindingOptions.DefaultBinder);
            if (IsDebug) {
                browser.browser.JavascriptObjectRepository.Register("Crash", new TorviMex.sb.ATPI.TESTY.Crash(), BindingOptions.DefaultBinder);
            }
        }
    }
}
