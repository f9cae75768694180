using TorviMex.sb.Instalize;
using System;
using System.IO.Pipes;
using System.IO;
using System.Security.AccessControl;
using System.Threading.Tasks;
using System.Windows;
using TorviMex;

namespace TorviMex.sb.Transport;
/// <summary>
/// Receives file paths from other instances over a named pipe; PilePathTextBox keeps the last one
/// and PathReceived hands each one on.
/// </summary>
class PipeServer
{
    /// <summary>
    /// Must equal PipeClient.PipeName.
    /// </summary>
    public const string PipeName = "MyAppPipe";
    /// <summary>
    /// Holds only the latest received line; each connection overwrites it, and a client that sends
    /// nothing leaves null.
    /// </summary>
    public string PilePathTextBox;
    /// <summary>
    /// Gets each received path (on the pipe thread).
    /// </summary>
    public Action<string> PathReceived;

    public void RunPipeServer()
    {
        // Never returns, so run it on its own thread; WaitForConnection blocks that thread.
        while (true)
        {
            // Max one instance, so clients are served one at a time; a fresh server is created
            // after the previous one is disposed.
            using (var server = new NamedPipeServerStream(PipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                server.WaitForConnection();
                sb.SDK.Debugger.Log("Server is waiting for client to connect...");

                using (StreamReader reader = new StreamReader(server))
                {
                    // Only the first line is read; anything after it is discarded with the reader.
                    string pipePath = reader.ReadLine();
                    PilePathTextBox = pipePath;
                    PathReceived?.Invoke(pipePath);
                }
            }
        }
    }

    public static async Task SendFilePathToRunningInstance(string filePath)
    {
        using (var client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
        {
            await client.ConnectAsync();
            using (var writer = new StreamWriter(client))
            {
                await writer.WriteLineAsync(filePath);
                await writer.FlushAsync();
            }
        }
    }
}
