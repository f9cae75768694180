using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using TorviMex.sb.ATPI.Network;
using TorviMex.sb.SDK.Network;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// The shared client list and the envelope that WebSocketServers sends to the device and the page.
/// WebSocketServerHost and WebSocketServers take the page's CefSharpHwndHost (a WPF HwndHost), which
/// this test host can't load; the list is filled as OnOpen fills it.
/// </summary>
public class WebSocketTests
{
    [Fact]
    public void ClientListAddsFindsCountsAndRemovesById()
    {
        var list = new WebSocketClientList();
        Assert.Equal(0, list.Count());
        Assert.Null(list.get("a"));
        Assert.False(list.Remove("a"));

        list.Add("a", "key-a", "127.0.0.1", "5001", "127.0.0.1:5001", "InterNetwork", null);
        list.Add("b", "key-b", "127.0.0.1", "5002", "127.0.0.1:5002", "InterNetwork", null);

        Assert.True(list.Contains("b"));
        Assert.Equal("key-a", list.get("a").CryptoKey);
        Assert.Equal(2, list.Count());
        Assert.True(list.Remove("a"));
        Assert.False(list.Contains("a"));
        Assert.Equal("b", list.get("b").ID);
        Assert.Equal(1, list.Count());
    }

    [Fact]
    public void EnvelopeCarriesTheClientEntryAndTheMessage()
    {
        var list = new WebSocketClientList();
        list.Add("id1", "guid-1", "127.0.0.1", "5001", "127.0.0.1:5001", "InterNetwork", null);

        string js = new WebSocketWebConcoleConstructor().ToJson("TorviMex", "MESSAGE", 1.0f, (object)WebSocketClientListAbstract.ConvertToJson(list.get("id1")), "hello");
        var envelope = JObject.Parse(js);

        Assert.Equal("TorviMex", (string)envelope["name"]);
        Assert.Equal("MESSAGE", (string)envelope["connection"]);
        Assert.Equal(1.0f, (float)envelope["veriosn"]);
        Assert.Equal("hello", (string)envelope["message"]);
        Assert.Equal("id1", (string)envelope["dataConnection"]["id"]);
        Assert.Equal("guid-1", (string)envelope["dataConnection"]["cryptoKey"]);
        Assert.Equal("127.0.0.1:5001", (string)envelope["dataConnection"]["ipport"]);
        Assert.Null(new WebSocketWebConcoleConstructor().ToObject("{not json"));
    }

    /// <summary>
    /// A session made without the page's browser (which WebSocketServers' constructor needs) that
    /// lists itself as OnOpen does, so that WebSocketClientSB reaches it by its ID.
    /// </summary>
    private class ListedSession : WebSocketServers
    {
        private ListedSession() : base(null, null) { }

        public static ListedSession For(WebSocketClientList list)
        {
            var session = (ListedSession)RuntimeHelpers.GetUninitializedObject(typeof(ListedSession));
            session.webSocketClientList = list;
            return session;
        }

        protected override void OnOpen() => webSocketClientList.Add(ID, "key", "127.0.0.1", "", "", "", this);
        protected override void OnClose(CloseEventArgs e) => webSocketClientList.Remove(ID);
    }

    [Fact]
    public void WebSocketClientSBSendsToAndStopsAConnectedClient()
    {
        var host = (WebSocketServerHost)RuntimeHelpers.GetUninitializedObject(typeof(WebSocketServerHost));
        host.webSocketClientList = new WebSocketClientList();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new WebSocketServer(IPAddress.Loopback, port, false);
        server.AddWebSocketService("/", () => ListedSession.For(host.webSocketClientList));
        server.Start();
        try
        {
            using var device = new WebSocket($"ws://127.0.0.1:{port}/");
            var received = new BlockingCollection<string>();
            var closed = new ManualResetEventSlim();
            device.OnMessage += (s, e) => received.Add(e.Data);
            device.OnClose += (s, e) => closed.Set();
            device.Connect();
            Assert.True(SpinWait.SpinUntil(() => host.webSocketClientList.Count() == 1, 5000));
            var client = new WebSocketClient(host);
            string id = host.webSocketClientList.WebSocketClients[0].ID;

            Assert.False(client.Send("missing", "text"));
            Assert.False(client.Stop("missing"));
            Assert.True(client.Send(id, "to device"));
            Assert.True(received.TryTake(out string message, 5000));
            Assert.Equal("to device", message);
            Assert.True(client.Stop(id));
            Assert.True(closed.Wait(5000));
        }
        finally
        {
            server.Stop();
        }
    }
}
