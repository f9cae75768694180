using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using TorviMex.sb.ATPI.ScreenCapture;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// ScreenshotCapturerSB (ScreenCaptureManagerTEST, parameterless as DelegateJSObjectSB registers it)
/// on its parts that need no Windows API. The ffmpeg path is a static setting, so the class joins
/// the Process collection.
/// </summary>
[Collection("Process")]
public class WindowsDesktopTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "h11-" + Guid.NewGuid());
    private readonly string oldPath = ScreenCaptureManagerTEST.FFmpegExecutablePath;
    private readonly ScreenCaptureManagerTEST capturer = new ScreenCaptureManagerTEST();

    public WindowsDesktopTests() => Directory.CreateDirectory(root);

    public void Dispose()
    {
        ScreenCaptureManagerTEST.FFmpegExecutablePath = oldPath;
        Directory.Delete(root, true);
    }

    private string Script(string name, int exitCode)
    {
        string path = Path.Combine(root, name);
        File.WriteAllText(path, $"#!/bin/sh\nexit {exitCode}\n");
        File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserExecute);
        return path;
    }

    [Fact]
    public void IsFFmpegInstalledRunsTheSetPathAndNeedsExitCodeZero()
    {
        ScreenCaptureManagerTEST.FFmpegExecutablePath = Script("ok", 0);
        Assert.True(capturer.IsFFmpegInstalled());

        ScreenCaptureManagerTEST.FFmpegExecutablePath = Script("fail", 1);
        Assert.False(capturer.IsFFmpegInstalled());

        ScreenCaptureManagerTEST.FFmpegExecutablePath = Path.Combine(root, "missing");
        Assert.False(capturer.IsFFmpegInstalled());
    }

    [Fact]
    public async Task CaptureOfAnUnknownApplicationReturnsNull()
    {
        Assert.Null(await capturer.CaptureApplicationAndEncodeToMP4("no-such-app-" + Guid.NewGuid(), Path.Combine(root, "out.mp4"), 30, false, 23, 640, 480, "h264"));
    }

    [Fact]
    public async Task TransmitViaLocalTcpSendsOneLine()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<string> received = Task.Run(async () =>
            {
                using TcpClient client = await listener.AcceptTcpClientAsync();
                return await new StreamReader(client.GetStream()).ReadLineAsync();
            });

            capturer.TransmitViaLocalTcp("frame-data", "127.0.0.1", port);

            Assert.Equal("frame-data", await received.WaitAsync(TimeSpan.FromSeconds(10)));
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public async Task TransmitViaWebSocketSendsOneTextFrame()
    {
        int port;
        using (TcpListener free = new TcpListener(IPAddress.Loopback, 0))
        {
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
        }
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();

        Task<string> received = Task.Run(async () =>
        {
            HttpListenerContext context = await listener.GetContextAsync();
            WebSocket socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
            byte[] buffer = new byte[256];
            WebSocketReceiveResult result = await socket.ReceiveAsync(buffer, CancellationToken.None);
            // answers the client's close, which it waits for
            await socket.ReceiveAsync(new byte[16], CancellationToken.None);
            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
            return Encoding.UTF8.GetString(buffer, 0, result.Count);
        });

        await Task.Run(() => capturer.TransmitViaWebSocket("zrzut ekranu", $"ws://127.0.0.1:{port}/")).WaitAsync(TimeSpan.FromSeconds(10));

        Assert.Equal("zrzut ekranu", await received.WaitAsync(TimeSpan.FromSeconds(10)));
    }
}
