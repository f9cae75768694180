/*
 * Starts and stops a Node.js service through the shared StaticNodeJSService helper.
 * InstalizeProcess invokes the module at path under the export name api.js, with the home file and
 * Page.Hash, and blocks until it answers. It keeps the service only when the answer is true.
 * KillNodeProcesAsync has the kept service run StopSB from node_shutdown.js in the base folder.
 * Both return the port field with Success taken from the script's answer, and CheckPortIsAvaliable
 * tests a TCP port against open connections and listeners.
 */
using CefSharp.Web;
using Jering.Javascript.NodeJS;
using TorviMex.SBWindow;
using System;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using StaticNodeJSService = TorviMex.SBWindow.StaticNodeJSService;

namespace TorviMex.sb.SDK.HTTPHost
{
    internal class HttpHost
    {
        /// <summary>
        /// Set only after a successful InstalizeProcess. While it is null, KillNodeProcesAsync
        /// returns Success false.
        /// </summary>
        public INodeJSService NodeSBProcess;

        protected int port;
        protected string message;

        public int Port() {
            return port;
        }

        public string Path() {
            // Resolved against the working directory, not the executable's folder.
            return System.IO.Path.Combine(Directory.GetCurrentDirectory(), Page.Path_NodeSB);
        }

        public MultiplyResponse InstalizeProcess(string path, string homeFile)
        {
            MultiplyResponse rep = new MultiplyResponse();

            // The work runs on the thread pool while the caller blocks on Wait below, so the
            // method is synchronous. A script exception surfaces from Wait wrapped in an
            // AggregateException.
            Task<bool> wait = Task.Run(async () =>
            {
                var node = StaticNodeJSService.CreateNewNodeJSService();
                // Page.Hash is set as the environment variable key and is also passed as the
                // script's second argument.
                StaticNodeJSService.SetEnvironmentVariable("key", Page.Hash);
                if (await node.InvokeFromFileAsync<bool>(path, "api.js", new[] { homeFile, Page.Hash })) {
                    // Keeps the service only when api.js returns true; on false the newly created
                    // service is disposed, which ends its process.
                    NodeSBProcess = node;
                    return true;
                }

                node.Dispose();
                return false;
            });

            wait.Wait();
            // Result carries the port field, not anything the script returns.
            rep.Result = port;
            rep.Success = wait.Result;

            if (wait.Result)
            {
                message = $"Calculated: {wait} ";
            }
            else
            {
                message = $"Failed";
            }

            return rep;
        }

        public MultiplyResponse KillNodeProcesAsync(int port) {
            MultiplyResponse rep = new MultiplyResponse();

            Task<bool> wait = Task.Run(async () =>
            {
                var node = StaticNodeJSService.CreateNewNodeJSService();
                StaticNodeJSService.SetEnvironmentVariable("key", Page.Hash);

                // Without a kept service, no shutdown script runs and Success is false.
                if (this.NodeSBProcess == null) { return false; }

                // StopSB runs on the kept service itself, with Page.Hash as its only argument.
                return await this.NodeSBProcess.InvokeFromFileAsync<bool>(AppDomain.CurrentDomain.BaseDirectory + "node_shutdown.js", "StopSB", new[] { Page.Hash });
            });

            wait.Wait();

            rep.Result = this.port;

            rep.Success = wait.Result;

            if (wait.Result)
            {
                message = $"Calculated: {wait} ";
            }
            else
            {
                message = $"Failed";
            }

            return rep;
        }

        //check if port is avaliable
        public bool CheckPortIsAvaliable(int port)
        {
            // Checks active TCP connections and listeners, so a bound but idle listening port is
            // reported as taken.
            TcpConnectionInformation[] tcpConnections = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
            // Only the local side is compared. Port 8080 counts as taken if any local connection
            // endpoint or any listener uses 8080, on any address.
            bool listenerExists = tcpConnections.Any(item => item.LocalEndPoint.Port == port) || IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(item => item.Port == port);
            if (listenerExists)
            {
                return false;
            }
            return true;
        }
    }
}
