using TorviMex.SBWindow.Browser.DelegateJSObject.Interface;
using TorviMex.SBWindow.Browser.HWND;
using CefSharp;
using TorviMex.sb.ATPI;
using TorviMex.sb.ATPI.Aplication;
using TorviMex.sb.FileSystem;

namespace TorviMex.SBWindow.Browser.DelegateJSObject {
    internal class DelegateJSObjectSB : IDelegateJSObject {
        private CefSharpHwndHost browser;
        private TorviMexs window;
        private sb.Instalize.InstalizeManager instalize;
        private bool IsDebug;
        public DelegateJSObjectSB(CefSharpHwndHost browser, TorviMexs window, sb.Instalize.InstalizeManager instalize, bool isDebug) {
            this.browser = browser;
            this.window = window;
            this.instalize = instalize;
            IsDebug = isDebug;
        }

        public void Delegate() {
            browser.browser.JavascriptObjectRepository.Register("applicationFolderSB", new TorviMex.sb.ATPI.ApplicationFolderSB(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SBFolderAplication", new TorviMex.sb.ATPI.SBFolderAplication(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SBComputerShutDownControler", new TorviMex.sb.ATPI.WindowAplication.ComputerShutDownControler(browser, window), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SBSerialApi", new TorviMex.sb.ATPI.Serial.SBSerialApi(browser), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SBWindowExternal", new TorviMex.sb.ATPI.WindowAplication.WindowExternals(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SBSaveDataManager", new TorviMex.sb.ATPI.Save.SBSaveDataManager(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("HttpHostManager", new TorviMex.sb.SDK.HTTPHost.HttpHostManager("null","null"), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("FileSystemSB", new FileSystemSB(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("AplicationManagerSB", new sb.ATPI.Aplication.AplicationManager(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ImageProcessorSB", new sb.ATPI.Image.ImageProcessor(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SoundManagerSB", new sb.ATPI.Sound.SoundManager(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ShellManagerSB", new sb.ATPI.SchelScript.ShellManager(browser), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ComputerInfoSB", new sb.ATPI.Computer.ComputerInfo(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NetworkInfoSB", new sb.ATPI.Network.NetworkInfo(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("SensorsInforamtionSB", new sb.SDK.Systems.SensorsInforamtion(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NotyficationSB", new sb.ATPI.Notyfication.NotyficationSB(window, window.startupInformation, window.packageManager,instalize), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NetworkCommunicatorSB", window.NCSB, BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("WebSocketClientSB", new sb.ATPI.Network.WebSocketClient(window.WSSH), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("CryptographySB", new sb.ATPI.Cryptography.Cryptography(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("Division", new sb.ATPI.Cryptography.Division(), BindingOptions.DefaultBinder);
            
            browser.browser.JavascriptObjectRepository.Register("ExeCustomAplicationSB", new sb.ATPI.SBExeCustomAplication.SBExeCustomAplication(window.commandLineArgs.Length > 1 ? window.commandLineArgs[1] : ""), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("WindowHelperSB", new TorviMex.sb.ATPI.WindowAplication.WindowExternals(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("NodeJsCommunication", new sb.ATPI.SBExeCustomAplication.NodeJsCommunication(instalize.GetAplicationStartupPath(), instalize.GetRootPrivatePath(), instalize.GetAplicationFromStartupPath(), window.isSB, IsDebug), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("PythonCommunication", new sb.SDK.ScriptExecutionHandler.PythonCommunication(instalize.GetAplicationStartupPath(), instalize.GetRootPrivatePath(), instalize.GetAplicationFromStartupPath(), window.isSB, IsDebug), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ScanLocalAreaNetworkSB", new sb.ATPI.Network.NetworkCommunicator(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("TorviMexScannerSB", new sb.ATPI.Network.NetworkCommunicator(), BindingOptions.DefaultBinder);
            browser.browser.JavascriptObjectRepository.Register("ScreenshotCapturerSB", new sb.ATPI.ScreenCapture.ScreenCaptureManagerTEST(), BindingOptions.DefaultBinder);
            if(IsDebug) {
                browser.browser.JavascriptObjectRepository.Register("Crash", new TorviMex.sb.ATPI.TESTY.Crash(), BindingOptions.DefaultBinder);
            }
        }
    }
}
