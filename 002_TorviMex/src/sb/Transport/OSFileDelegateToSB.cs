using TorviMex;
using static TorviMex.SBWindow;

namespace TorviMex.sb.Transport
{
    class OSFileDelegateToSB
    {
      public static void OpenAplicationTorviMexFromOSPath(SBWindow.TorviMexs Global, string OSPath)
        { 
        }
    }
}
