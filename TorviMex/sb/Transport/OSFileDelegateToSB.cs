using TorviMex;

namespace TorviMex.sb.Transport
{
    class OSFileDelegateToSB
    {
      /// <summary>
      /// Opens a file handed over by a second start (PipeServer) in the running window.
      /// </summary>
      public static void OpenAplicationTorviMexFromOSPath(SBWindow.TorviMexs Global, string OSPath)
        { 
            Global.Activate();
            Global.browser.browser.Load(OSPath);
        }
    }
}
