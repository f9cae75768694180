using CefSharp;

namespace TorviMex.SBWindow.Browser.DelegateJSObject.Interface {
    internal interface IDelegateJSObject {        
        /// <summary>
        /// Delegate of Register method CefSharp
        /// </summary>
        public void Delegate() {}        
    }
}
