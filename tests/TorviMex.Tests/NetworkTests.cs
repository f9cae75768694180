using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TorviMex.sb.ATPI.Network;
using TorviMex.sb.ATPI.Serial;
using Xunit;

namespace TorviMex.Tests;

public class NetworkTests
{
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>
    /// SBSerialApi is built with the page's CefSharpHwndHost, a WPF type that the test host can't
    /// load, so the test makes the object without its constructor and gives it the error list that
    /// the constructor would.
    /// </summary>
    private static SBSerialApi NewSerialApi()
    {
        var serial = (SBSerialApi)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(SBSerialApi));
        serial.GetError = new List<string>();
        return serial;
    }

    private static void WaitFor(Func<bool> condition)
    {
        var watch = Stopwatch.StartNew();
        while (!condition() && watch.ElapsedMilliseconds < 5000) Thread.Sleep(20);
        Assert.True(condition());
    }

    [Fact]
    public void ListenerReceivesTcpMessageAndScanFindsIt()
    {
        // ScanLocalAreaNetworkSB and TorviMexScannerSB are NetworkCommunicator objects.
        var network = new NetworkCommunicator { Port = FreePort(), NetworkPrefix = "127.0.0.", ScanTimeout = 2000 };
        network.StartListening();
        try
        {
            network.SendTcpMessageToIp("127.0.0.1", network.Port, "hello device");
            WaitFor(() => network.ReceivedMessages.Contains("hello device"));

            Assert.Contains("127.0.0.1", network.ScanLocalNetworkPortAsync().Result);
        }
        finally
        {
            network.StopListening();
        }
        Assert.False(NetworkCommunicator.IsTcpPortInUse(network.Port));
    }

    [Fact]
    public void UdpMessageReachesLoopbackSocket()
    {
        using var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        int port = ((IPEndPoint)receiver.Client.LocalEndPoint).Port;

        new NetworkCommunicator().SendUdpMessageToIp("127.0.0.1", port, "ping");

        var result = receiver.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(5)).Result;
        Assert.Equal("ping", Encoding.UTF8.GetString(result.Buffer));
    }

    [Fact]
    public void PortInUseAnswersFollowTheHeldSockets()
    {
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        int tcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
        using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        int udpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;

        Assert.True(NetworkCommunicator.IsTcpPortInUse(tcpPort));
        Assert.True(NetworkCommunicator.IsUdpPortInUse(udpPort));
        tcp.Stop();
        Assert.False(NetworkCommunicator.IsTcpPortInUse(tcpPort));
        Assert.False(NetworkCommunicator.IsUdpPortInUse(FreePort()));
    }

    [Fact]
    public void SerialApiSendsAndReadsOverPseudoTerminals()
    {
        string dir = Path.Combine(Path.GetTempPath(), "sbserial-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        string a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b");
        using var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={a} pty,raw,echo=0,link={b}"));
        try
        {
            WaitFor(() => File.Exists(a) && File.Exists(b));
            var serial = NewSerialApi();
            Assert.True(serial.connect(a, 9600));

            using var device = new FileStream(b, FileMode.Open, FileAccess.ReadWrite);
            Assert.True(serial.sendData("ping\n"));
            var buffer = new byte[5];
            int read = 0;
            Assert.True(Task.Run(() => { while (read < 5) read += device.Read(buffer, read, 5 - read); }).Wait(5000));
            Assert.Equal("ping\n", Encoding.ASCII.GetString(buffer));

            device.Write(Encoding.ASCII.GetBytes("pong\n"));
            device.Flush();
            string data = "";
            WaitFor(() => (data += serial.GetData()).EndsWith("\n"));
            Assert.Equal("pong\n", data);
            Assert.True(serial.disconnect());
            Assert.Equal(0, serial.countError());
        }
        finally
        {
            socat.Kill();
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SerialApiListsErrorsOfMissingPort()
    {
        var serial = NewSerialApi();

        Assert.False(serial.connect("/dev/torvimex-no-such-port", 9600));
        Assert.False(serial.sendData("x"));

        Assert.Equal(2, serial.countError());
        Assert.Equal(serial.getAllError()[1], serial.getError());
        Assert.False(serial.disconnect());
    }
}
