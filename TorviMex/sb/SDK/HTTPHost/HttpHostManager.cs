/*
 * Starts HttpHost instances and stores each one whose start succeeds in a dictionary under the
 * port that start reports, so a later kill finds it by port. A failed start disposes the host's
 * NodeSBProcess and stores nothing.
 */
using System.Collections.Generic;

namespace TorviMex.sb.SDK.HTTPHost
{
    /// <summary>
    /// Keeps HttpHost instances per port.
    /// </summary>
    internal class HttpHostManager
    {
        public Dictionary<int, HttpHost> NodeSBProcessAll;

        protected int port;
        protected string message;

        /// <summary>
        /// "null" as path starts no host.
        /// </summary>
        public HttpHostManager(string path, string homeFile)
        {
            NodeSBProcessAll = new Dictionary<int, HttpHost>();
            if (path != "null") InstalizeProcess(path, homeFile);
        }

        public MultiplyResponse InstalizeProcess(string path, string homeFile)
        {
            HttpHost host = new HttpHost();
            MultiplyResponse rep = host.InstalizeProcess(path, homeFile);

            if (rep.Success)
            {
                // port and message only keep the values of the latest successful start.
                port = rep.Result;
                message = host.Path();
                // A later host reporting the same port replaces the stored host without stopping
                // it.
                NodeSBProcessAll[port] = host;
            }
            else
            {
                host.NodeSBProcess.Dispose();
            }

            return rep;
        }

        public MultiplyResponse KillNodeProcesAsync(int port)
        {
            MultiplyResponse rep = new MultiplyResponse();

            // Throws KeyNotFoundException for an unknown port.
            rep.Success = this.NodeSBProcessAll[port].KillNodeProcesAsync(port).Success;
            // The entry is removed even when the kill reports failure.
            this.NodeSBProcessAll.Remove(port);
            rep.Result = port;

            return rep;
        }
    }
}
