using System.Text;
using Newtonsoft.Json.Linq;
using TorviMex.SBWindow.Crash;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// The report CrashReport hands to TorviMexErrorReporting, read back the way its SetErrorData
/// reads its data: text before the first "::" is the summary, Base64 JSON after the last "::".
/// </summary>
public class CrashReportTests
{
    [Fact]
    public void EncodedReportCarriesMessageAndStackTraceInTheReadersForm()
    {
        Exception error;
        try { throw new InvalidOperationException("Crash test: A::B"); }
        catch (Exception ex) { error = ex; }

        // as RunCrashEroorReporting fills the report, with the Crash window's null user agent
        string argument = new CrashReport { Data = error.Message, StackTrace = error.StackTrace, HelpLink = error.HelpLink }.ToBase64JsonString(null);

        string[] parts = argument.Split("::");
        var json = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(parts[parts.Length - 1])));

        Assert.Equal("Crash test: A", parts[0]);
        Assert.Equal("TorviMex", (string)json["errorCode"]);
        Assert.NotNull(json["section1"]);
        Assert.Equal("app", (string)json["section2"]);
        Assert.Contains(error.Message, (string)json["error"]);
        Assert.Contains(error.StackTrace, (string)json["error"]);
        Assert.Equal("", (string)json["user_agent"]);
        Assert.Equal(error.Message, (string)JObject.Parse((string)json["data"])["Data"]);
    }
}
