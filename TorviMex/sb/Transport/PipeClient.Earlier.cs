/*
 * Declares the named-pipe name MyAppPipe, equal to PipeServer.PipeName; a client and a server can
 * connect only while both constants hold the same value.
 */
using System.IO.Pipes;
using TorviMex.sb.SDK.TESTY;
using System.Threading.Tasks;
using System.Windows;
using static TorviMex.SBWindow;
using static TorviMex.sb.SDK.ExceptionSB.ExceptionSBAbstract;

namespace TorviMex.sb.Transport
{
    internal class PipeClient
    {
        public const string PipeName = "MyAppPipe";

      public void StartPipeClient()
        {
        }

        public static async Task SendFilePathToRunningInstance(string filePath)
        {
        }
    }
}
