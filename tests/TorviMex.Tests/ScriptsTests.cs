using Jering.Javascript.NodeJS;
using TorviMex.sb.ATPI.SBExeCustomAplication;
using TorviMex.sb.SDK.HTTPHost;
using TorviMex.sb.SDK.ScriptExecutionHandler;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// HttpHostManager, PythonCommunication and NodeJsCommunication as DelegateJSObjectSB registers
/// them (needs node). Every Node process started here is ended.
/// </summary>
[Collection("Process")]
public class ScriptsTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "scripts-" + Guid.NewGuid()) + Path.DirectorySeparatorChar;

    public ScriptsTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        StaticNodeJSService.DisposeServiceProvider();
        Directory.Delete(dir, true);
    }

    [Fact]
    public async Task HttpHost_ServesHomePage_AndIsGoneAfterKill()
    {
        File.WriteAllText(Directory.CreateDirectory(dir + "site").FullName + "/index.html", "<p>home</p>");
        File.WriteAllText(Directory.CreateDirectory(dir + "site2").FullName + "/secret.html", "secret");
        var manager = new HttpHostManager("null", "null");
        // A bound but idle listener takes its port.
        var idle = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        idle.Start();
        Assert.False(new HttpHost().CheckPortIsAvaliable(((System.Net.IPEndPoint)idle.LocalEndpoint).Port));
        idle.Stop();

        MultiplyResponse started = manager.InstalizeProcess(dir + "site", "index.html");
        using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        string url = $"http://127.0.0.1:{started.Result}/";
        try
        {
            Assert.True(started.Success);
            Assert.Equal("<p>home</p>", await http.GetStringAsync(url));
            // A folder beside it whose name starts with the served folder's name is outside it too.
            Assert.Equal(404, (int)(await http.GetAsync(url + "..%2Fsite2%2Fsecret.html")).StatusCode);
        }
        finally
        {
            Assert.True(manager.KillNodeProcesAsync(started.Result).Success);
        }

        Assert.False(manager.NodeSBProcessAll.ContainsKey(started.Result));
        for (int i = 0; i < 50; i++)
        {
            try { await http.GetStringAsync(url); await Task.Delay(100); }
            catch (HttpRequestException) { return; }
        }
        Assert.Fail("host still answers after KillNodeProcesAsync");
    }

    /// <summary>
    /// ExecutePythonFile calls AlertManager (a WPF MessageBox), which this test host can't load.
    /// </summary>
    [Fact]
    public void Python_RunsScript_AndAnswersErrors()
    {
        var python = new PythonCommunication(AppContext.BaseDirectory, dir, null, true, false);

        Assert.Equal("hi bob", python.ExecutePythonScript("result = 'hi ' + str(params['name'])", "{\"name\":\"bob\"}"));
        Assert.Equal("5", python.ExecutePythonScript("result = int(str(params['a'])) + 1", "{\"a\":4}"));
        Assert.Contains("\"error\"", python.ExecutePythonScript("raise Exception('boom')", "{}"));
        Assert.Equal("false", new PythonCommunication(null, dir, null, false, false).ExecutePythonScript("raise Exception('boom')", "{}"));
    }

    [Fact]
    public void Node_RunsScriptAndFile_AndAnswersErrors()
    {
        File.WriteAllText(dir + "add.js", "result = params.a + 1;");
        var node = new NodeJsCommunication(AppContext.BaseDirectory, dir, null, true, false);

        Assert.Equal("hi bob", node.ExecuteNodeScript("result = await Promise.resolve('hi ' + params.name);", "{\"name\":\"bob\"}"));
        Assert.Equal("5", node.ExecuteNodeFile("add.js", "{\"a\":4}"));
        Assert.Equal("false", node.ExecuteNodeFile("missing.js", "{}"));
        Assert.Contains("boom", node.ExecuteNodeScript("throw new Error('boom');", "{}"));
        Assert.Equal("false", new NodeJsCommunication(null, dir, null, false, false).ExecuteNodeScript("throw new Error('boom');", "{}"));
    }
}
