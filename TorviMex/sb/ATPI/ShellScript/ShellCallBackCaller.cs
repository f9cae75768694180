using CefSharp;
using TorviMex.sb.ATPI.ShellScript;
using TorviMex.SBWindow.Browser.HWND;

namespace TorviMex.sb.ATPI.ShellScript
{
    /// <summary>
    /// Represents a caller for allowing for asynchronous operations and communication with Chromium-based web browsers in a shell environment.
    /// </summary>
    internal class ShellCallBackCaller
    {
        /// <summary>
        /// Gets or sets the Chromium browser associated with the caller.
        /// </summary>
        public CefSharpHwndHost Browser { get; set; }

        /// <summary>
        /// Executes a script asynchronously in the browser context.
        /// </summary>
        /// <param name="script">The script to be executed as a string.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task ExecuteAsync(string script)
        {
            try
            {
                // Runs in the main frame only. Script errors are reported as ex4500 and not
                // thrown.
                await Browser.browser.GetBrowser().MainFrame.EvaluateScriptAsync(script);
            }
            catch (Exception e)
            {
                Console.WriteLine($"error ex4500: {e.Message}");
            }
        }
    }

    internal static class ShellCallBackCallerFrame
    {
        /// <summary>
        /// Executes a script in the frame of the given name (e.g. "frame-1").
        /// </summary>
        public static Task EvaluateScriptAsGiverFrameAsync(this CefSharpHwndHost host, string frameName, string script)
        {
            return host.browser.GetBrowser().GetFrameByName(frameName).EvaluateScriptAsync(script);
        }
    }
}
