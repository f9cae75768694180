using System.Collections.Specialized;
using CefSharp;
using TorviMex.sb.Transport;
using TorviMex.SBWindow;
using TorviMex.SBWindow.Browser;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// The main window's parts that need no WPF type: the sb://torvimex/ scheme (as CEF asks the
/// registered CustomSchemeHandlerFactory), the CEF switches and handlers, and the file path a
/// second start hands over the pipe.
/// </summary>
public class MainWindowTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "h4-" + Guid.NewGuid());
    private readonly string root;

    public MainWindowTests()
    {
        root = Path.Combine(folder, "Root_Private");
        Directory.CreateDirectory(Path.Combine(root, "css"));
        Directory.CreateDirectory(Path.Combine(folder, "Root_Private2"));
        File.WriteAllText(Path.Combine(root, "TorviMex.html"), "<html>start</html>");
        File.WriteAllText(Path.Combine(root, "css", "my site.css"), "body{}");
        File.WriteAllText(Path.Combine(root, "data.bin"), "x");
        File.WriteAllText(Path.Combine(folder, "secret.txt"), "secret");
        File.WriteAllText(Path.Combine(folder, "Root_Private2", "page.html"), "other");
        Directory.CreateDirectory(Path.Combine(folder, "clock"));
        File.WriteAllText(Path.Combine(folder, "clock", "clock.sbe"), "<html>clock</html>");
        File.WriteAllText(Path.Combine(folder, "clock", "app.js"), "tick()");
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    private class Request : IRequest
    {
        public string Url { get; set; }
        public NameValueCollection Headers { get; set; } = new NameValueCollection();
    }

    private class PromptCallback : IPermissionPromptCallback
    {
        public PermissionRequestResult? Result;
        public void Continue(PermissionRequestResult result) => Result = result;
    }

    private IResourceHandler Get(string url, string rootFolder = null)
    {
        return new CustomSchemeHandlerFactory(rootFolder ?? root).Create(null, null, "sb", new Request { Url = url });
    }

    [Fact]
    public void SchemeServesRootPrivateOrTheContentFolderWithTheirMimeTypes()
    {
        using (var page = Get("sb://torvimex/TorviMex.html"))
        using (var reader = new StreamReader(page.Stream))
        {
            Assert.Equal("text/html", page.MimeType);
            Assert.Equal("<html>start</html>", reader.ReadToEnd());
        }
        using (var css = Get("sb://torvimex/css/my%20site.css?v=2"))
            Assert.Equal("text/css", css.MimeType);
        using (var other = Get("sb://torvimex/data.bin"))
            Assert.Equal("application/octet-stream", other.MimeType);

        // A .sbe content file: its own folder is the root and the .sbe is the start page
        string content = Path.Combine(folder, "clock");
        using (var page = Get("sb://torvimex/clock.sbe", content))
        using (var reader = new StreamReader(page.Stream))
        {
            Assert.Equal("text/html", page.MimeType);
            Assert.Equal("<html>clock</html>", reader.ReadToEnd());
        }
        using (var script = Get("sb://torvimex/app.js", content))
            Assert.Equal("text/javascript", script.MimeType);
        Assert.Null(Get("sb://torvimex/../Root_Private/TorviMex.html", content));
    }

    [Theory]
    [InlineData("sb://torvimex/../secret.txt")]
    [InlineData("sb://torvimex/%2e%2e/secret.txt")]
    [InlineData("sb://torvimex/css/..%2F..%2Fsecret.txt")]
    [InlineData("sb://torvimex/../Root_Private2/page.html")]
    [InlineData("sb://torvimex/missing.html")]
    public void SchemeRefusesPathsOutsideRootPrivateAndMissingFiles(string url)
    {
        Assert.Null(Get(url));
    }

    [Fact]
    public void CefSettingsKeepTheSameOriginPolicy()
    {
        var settings = new CefSharp.Wpf.CefSettings();
        new TorviMex.SBWindow.Browser.Share.CefCommandLineArgs().Init(settings);

        Assert.DoesNotContain("disable-web-security", settings.CefCommandLineArgs.Keys);
        Assert.DoesNotContain("allow-universal-access-from-files", settings.CefCommandLineArgs.Keys);
    }

    [Fact]
    public void PermissionResponseAndProtocolRequestsGetAnAnswer()
    {
        // A request the handler takes (true) must be answered through its callback
        var permissions = new CustomPermissionHandler();
        var prompt = new PromptCallback();
        bool taken = permissions.OnShowPermissionPrompt(null, null, 1, "https://example.com/", PermissionRequestType.None, prompt);
        Assert.True(!taken || prompt.Result != null);
        Assert.False(permissions.OnRequestMediaAccessPermission(null, null, null, "sb://torvimex/TorviMex.html", MediaAccessPermissionType.DeviceVideoCapture, null));

        IResourceRequestHandler resources = new CustomResourceRequestHandler(null);
        // true would start the OS handler of the scheme, or load the resource again
        Assert.False(resources.OnProtocolExecution(null, null, null, new Request { Url = "tel:123456789" }));
        Assert.False(resources.OnResourceResponse(null, null, null, new Request { Url = "sb://torvimex/TorviMex.html" }, null));
    }

    [Fact]
    public async Task SecondStartHandsItsFilePathToTheRunningInstance()
    {
        string received = null;
        // The handler ends the server's endless loop once the path is in, so no pipe stays open.
        var server = new PipeServer { PathReceived = path => { received = path; throw new OperationCanceledException(); } };
        Task running = Task.Run(server.RunPipeServer);

        string file = Path.Combine(folder, "my app.sbe");
        await PipeClient.SendFilePathToRunningInstance(file).WaitAsync(TimeSpan.FromSeconds(10));

        await Assert.ThrowsAsync<OperationCanceledException>(() => running.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.Equal(file, received);
        Assert.Equal(file, server.PilePathTextBox);
    }

    [Fact]
    public async Task PipeClientGreetingReachesTheInboundServer()
    {
        string received = null;
        var server = new PipeServer { PathReceived = line => { received = line; throw new OperationCanceledException(); } };
        Task running = Task.Run(server.RunPipeServer);

        await Task.Run(new PipeClient().StartPipeClient).WaitAsync(TimeSpan.FromSeconds(10));

        await Assert.ThrowsAsync<OperationCanceledException>(() => running.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.Equal("Hello from client", received);
    }
}
