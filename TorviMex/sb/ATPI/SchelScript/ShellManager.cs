using Jering.Javascript.NodeJS;
using Newtonsoft.Json;
using TorviMex.sb.ATPI.ShellScript;
using TorviMex.SBWindow.Browser.HWND;
using System;

namespace TorviMex.sb.ATPI.SchelScript
{
    /// <summary>
    /// Manages shell script execution and communication using a ChromiumWebBrowser instance.
    /// It handles node.js server management, script execution, and communication with CLI tools.
    /// </summary>
    internal class ShellManager : ShellCallBackCaller
    {
        /// <summary>
        /// Sets the browser (the base class's Browser) used for communication with browser pages.
        /// </summary>
        public ShellManager(CefSharpHwndHost browser)
        {
            Browser = browser;
        }

        /// <summary>
        /// Executes shell commands asynchronously.
        /// </summary>
        /// <returns>A Task representing the asynchronous operation.</returns>
        public async Task ExecuteAsync()
        {
            await StaticNodeJSService.InvokeFromStringAsync<string>(
                @"
                    const { exec } = require('child_process');


                    async function script(callback) {
                        exec('sc.exe', (error, stdout, stderr) => {
                            if (error) {
                              callback(error)
                              return;
                            }
                            callback(null, stdout)
                        });

                    }
                                        
                    module.exports = (callback) => script(callback);

                ");
        }

        /// <summary>
        /// Executes an script in the node.js server.
        /// </summary>
        /// <param name="script">The script to be executed, containing the name of the function to be executed, e.g., test();.</param>
        /// <param name="callback">The callback function that will be invoked with the script's result or error.</param>
        public async void RunScriptFromString(string script, string callback, string idFrame)
        {
            try
            {
                // Execute async fvction Script.
                string result = await StaticNodeJSService.InvokeFromStringAsync<string>(
                $@"
                    async function script(callback) {{
                        {script}
                    }}


                    module.exports = (callback) => script(callback) 

                ");

                await Browser.EvaluateScriptAsGiverFrameAsync(
                    "frame-" + idFrame,
                    $"{callback}(" +
                    $"{JsonConvert.SerializeObject(new { isError = false })}, " +
                    $"{JsonConvert.SerializeObject(new { type = "runResult", result = result, callback = "RunScriptFromStringCallBack" + new Random().Next(9999, 1231231) + "" })}, " +
                    $"{JsonConvert.SerializeObject(idFrame)})");
            }
            catch (Exception ex)
            {
                await Browser.EvaluateScriptAsGiverFrameAsync(
                    "frame-" + idFrame,
                    $"{callback}(" +
                    $"{JsonConvert.SerializeObject(new { isError = true })}, " +
                    $"{JsonConvert.SerializeObject(new { type = "RunResult", message = ex.Message })})");

                // Log error message
                Console.WriteLine($"error 71: {ex.Message}");
            }
        }

    }
}
