/*
 * Server side of the MyAppPipe named pipe, with a public string field PilePathTextBox and a static
 * sender matching PipeClient's.
 */
using System.IO.Pipes;
using TorviMex.sb.SDK.TESTY;
using System.Threading.Tasks;
using System.Windows;

namespace TorviMex.sb.Transport
{
    internal class PipeServer
    {
        public const string PipeName = "MyAppPipe";
        public string PilePathTextBox;

        public void RunPipeServer()
        { 
        }

        public static async Task SendFilePathToRunningInstance(string filePath)
        {
        }
    }
}
