/*
 * Wires CefSharp frame events for the hosted browser. On each frame load start, it strips
 * host-bound objects from localhost subframes, installs a postMessage handshake in subframes,
 * blocks file drag-and-drop, and hands the main frame its two WebSocket ports. On frame load end,
 * it repeats the drag-and-drop block through the window's dispatcher and stores the browser's user
 * agent on the window. Both methods add a new lambda subscription each time they are called, so
 * calling either twice makes every load run its scripts twice.
 */
using CefSharp;
using CefSharp.Wpf;
using TorviMex.SBWindow.Browser.HWND;
using TorviMex.sb.SDK.Information;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;

namespace TorviMex.SBWindow.Browser.BrowserEventHandler
{
    // CefSharp komunikacja z oknem
    internal class BrowserEventHandlerSB
    {
        public static void FrameLoadStart(CefSharpHwndHost browser, Int16 WSPORT, Int16 WSPORTOTHER)
        {
            browser.browser.FrameLoadStart += (sender, args) =>
            {
                // Only non-main frames whose URL contains "localhost" lose window.CefSharp and the
                // SB bridge objects and get window.origin set to 'TorviMex'; the main frame keeps
                // them. The test is a plain substring match, so "localhost" anywhere in the URL
                // counts.
                if (!args.Frame.IsMain && args.Frame.Url.Contains("localhost"))
                    args.Frame.ExecuteJavaScriptAsync("delete window.CefSharp;delete window.cefSharp;delete window.AplicationManagerSB;delete window.ComputerInfoSB;delete window.FileSystemSB;delete window.HttpHostManager;delete window.ImageProcessorSB;delete window.NetworkInfoSB;delete window.NotyficationSB;delete window.SBComputerShutDownControler;delete window.SBFolderAplication;delete window.SBSaveDataManager;delete window.SBSerialApi;delete window.AplicationManagerSB;delete window.HttpHostManager;delete window.SensorsInforamtionSB;delete window.SBWindowExternal;delete window.ShellManagerSB;delete window.SoundManagerSB;delete window.applicationFolderSB;delete window.origin;delete window.name;delete window.frames;delete window.location.port;delete window.location.origin;delete window.NetworkCommunicatorSB;delete window.location.name;delete window.location.name;window.origin = 'TorviMex';console.log('remove trafist data');console.log(window);");


                if (!args.Frame.IsMain)
                    args.Frame.ExecuteJavaScriptAsync(@"function callMessageFeedBack() {
      function sendMessageToParent() {
        window.parent.postMessage('Wiadomość z iframe', '*');
      }
      
      function setFunctionToWindow (parameters) {
        window.TorviMex = eval(`(${parameters})`);
        // console.log(""window.TorviMex"", window.TorviMex, eval(`(${parameters})`));
      }

      // Odbieranie komunikatu od głównego okna
      const tempConfigMessage = window.addEventListener('message', (event) => {
        if (event.origin !== 'sb://torvimex') {
          return;
        }
        // console.log('Otrzymano wiadomość od głównego okna', event);

        if (typeof event.data === ""object"") {
          // console.error(""mam dane"", event);
          if (event.data[""tid""] != null) {
            window.tid = event.data[""tid""];
            window.tttt = event.data[""tttt""] ?? null;
            window.ttts = event.data[""ttts""] ?? null;

            // console.log(""tidtid"", event);
            window.parent.postMessage({...event.data, ""connectionStatus"": ""confirm"", ""datetime"": performance.now()}, 'sb://torvimex');

            return true
          }
          
          if (event.data[""connectionStatus""] != null && event.data[""connectionStatus""] === ""configuration"") {
            const classConfig = event.data[""classInterview""];
            const listCommand = event.data[""listCommand""];
            // console.log(""setFunctionToWindow"", classConfig, listCommand, event);
            setFunctionToWindow(classConfig);
            
            queueMicrotask(() => {
              window.TorviMex = new window.TorviMex();
              
              window.parent.postMessage({connectionStatus: ""confirmConfiguration"", tid: window.tid, ""datetime"": performance.now()}, 'sb://torvimex');
              // console.log(""confirmConfiguration"", tid, tttt, ttts, classConfig, listCommand);
            });
            return true;
          }
        }
      });
    }

    if (window.sbDiagnasticMesage == null && window.sbDiagnasticMesage == undefined) {
      window.sbDiagnasticMesage = callMessageFeedBack.call();
      // console.log(""window.sbDiagnasticMesage"", window.sbDiagnasticMesage);
    }");


                // This runs for every frame, main or not. Cancelling the default of dragover and
                // drop stops a dropped file from being opened by the browser; the catch only logs
                // if adding the listeners throws.
                args.Frame.ExecuteJavaScriptAsync(@"// Dodaj obsługę zatrzymywania otwierania pliku
            try { window.addEventListener('dragover', function(e) {
                e.preventDefault();
            });

            window.addEventListener('drop', function(e) {
                e.preventDefault();
            });} catch (error) {
            console.error(`dragging`);}");

                // Ports are interpolated as bare numbers, so WSPORT 8080 yields the script
                // window.WSDEFAULTPORT = 8080; and the page reads it as a number.
                if (args.Frame.IsMain)
                {
                    args.Frame.EvaluateScriptAsync($"window.WSDEFAULTPORT = {WSPORT};");
                    args.Frame.EvaluateScriptAsync($"window.WSOTHERPORT = {WSPORTOTHER};");
                }
            };

        }

        public static void FrameLoadEnd(CefSharpHwndHost browser, TorviMexs window)
        {
            browser.browser.FrameLoadEnd += (sender, args) =>
            {
                // CefSharp raises FrameLoadEnd outside the WPF UI thread, so the work is posted to
                // the dispatcher before window.browserUserAgent is written. It fires once per
                // finished frame, and each time it adds another pair of drag listeners to the main
                // frame.
                window.Dispatcher.BeginInvoke(new Action(async () =>
            {
                browser.browser.EvaluateScriptAsync(@"console.log('TorviMex ATPI V.1');");
                browser.browser.EvaluateScriptAsync(@"// Dodaj obsługę zatrzymywania otwierania pliku
            window.addEventListener('dragover', function(e) {
                e.preventDefault();
            });

            window.addEventListener('drop', function(e) {
                e.preventDefault();
            });");
                window.browserUserAgent = await GetBrowserUserAgentAsync(browser);
            }));

            };


        }

        /// <summary>
        /// Wraps EvaluateScriptAsync in a TaskCompletionSource so the caller always gets a string.
        /// It returns navigator.userAgent when the script succeeds with a non-null result,
        /// otherwise "Unknown", including when the evaluation task faults or is cancelled.
        /// </summary>
        internal static async Task<string> GetBrowserUserAgentAsync(CefSharpHwndHost browser)
        {
            string script = "(function() { return navigator.userAgent; })();";

            // Tworzymy Task, aby asynchronicznie oczekiwać na wynik EvaluateScriptAsync
            TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();

            // Wykonujemy skrypt, aby uzyskać User-Agent
            browser.browser.EvaluateScriptAsync(script).ContinueWith(x =>
            {
                // Only a task that ran to completion has a Result; a faulted or cancelled one
                // falls to the else branch.
                if (x.IsCompletedSuccessfully)
                {
                    var javaScriptResponse = x.Result;
                    if (javaScriptResponse.Success && javaScriptResponse.Result != null)
                    {
                        taskCompletionSource.SetResult(javaScriptResponse.Result.ToString());
                    }
                    else
                    {
                        taskCompletionSource.SetResult("Unknown");
                    }
                }
                else
                {
                    taskCompletionSource.SetResult("Unknown");
                }
            });

            // Czekamy na zakończenie Task i zwracamy wynik
            return await taskCompletionSource.Task;
        }
    }
}
