using System;
using System.IO.Pipes;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace TorviMex.sb.Transport;

/// <summary>
/// Named-pipe client on the local machine; PipeName must equal PipeServer.PipeName or Connect never
/// finds a server.
/// </summary>
class PipeClient
{
    public const string PipeName = "MyAppPipe";

    public void StartPipeClient()
    {
        // "." selects the local machine, so only processes on the same computer can be reached.
        // Out only: PipeServer's pipe is inbound (no client may read) and sends no reply.
        using (var client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
        {
            // Connect has no timeout and blocks until a server instance is listening.
            client.Connect();
            Console.WriteLine("Connected to server...");

            // Send data to server
            using (StreamWriter writer = new StreamWriter(client))
            {
                // The peer reads line by line, so the message must end in a newline, which
                // WriteLine adds.
                writer.WriteLine("Hello from client");
                writer.Flush();
            }
        }
    }

    /// <summary>
    /// Sends one newline-terminated path; ConnectAsync has no timeout and waits until a server is
    /// listening.
    /// </summary>
    public static async Task SendFilePathToRunningInstance(string filePath)
    {
        using (var client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
        {
            await client.ConnectAsync();
            using (var writer = new StreamWriter(client))
            {
                await writer.WriteLineAsync(filePath);
                // Flushes explicitly so the line is on the pipe before the writer and stream are
                // disposed.
                await writer.FlushAsync();
            }
        }
    }
}
