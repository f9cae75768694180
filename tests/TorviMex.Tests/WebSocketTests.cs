using Newtonsoft.Json.Linq;
using TorviMex.sb.ATPI.Network;
using TorviMex.sb.SDK.Network;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// The shared client list and the envelope that WebSocketServers sends to the device and the page.
/// WebSocketServerHost and WebSocketServers take the page's CefSharpHwndHost (a WPF HwndHost), so a
/// live session can't be built in this test host; the list is filled as OnOpen fills it.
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

    [Fact]
    public void WebSocketClientSBAnswersFalseWithoutAConnectedClient()
    {
        var client = new WebSocketClient(null);

        Assert.False(client.Send("missing", "text"));
        Assert.False(client.Stop("missing"));
    }
}
