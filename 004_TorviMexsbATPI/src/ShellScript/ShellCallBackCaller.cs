using CefSharp.Wpf;
using TorviMex.sb.ATPI.ShellScript;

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
        public ChromiumWebBrowser Browser { get; set; }

        /// <summary>
        /// Executes a script asynchronously in the browser context.
        /// </summary>
        /// <param name="script">The script to be executed as a string.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task ExecuteAsync(string script)
        {
        }
    }
}
