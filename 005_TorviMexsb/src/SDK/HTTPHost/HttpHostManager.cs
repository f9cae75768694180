using System.Collections.Generic;

namespace TorviMex.sb.SDK.HTTPHost
{
    /// <summary>
    /// Keeps HttpHost instances per port. The dictionary is never created here, so it must be
    /// assigned before KillNodeProcesAsync runs.
    /// </summary>
    internal class HttpHostManager
    {
        public Dictionary<int, HttpHost> NodeSBProcessAll;

        protected int port;
        protected string message;

        public MultiplyResponse InstalizeProcess(string path, string homeFile)
        {
            MultiplyResponse rep = new MultiplyResponse();

            rep.Result = port;
            rep.Success = false;

            return rep;
        }

        public MultiplyResponse KillNodeProcesAsync(int port)
        {
            MultiplyResponse rep = new MultiplyResponse();

            // Throws KeyNotFoundException for an unknown port. The result of the inner call is
            // discarded and Success stays false.
            this.NodeSBProcessAll[port].KillNodeProcesAsync(port);
            rep.Result = port;
            rep.Success = false;

            return rep;
        }
    }
}
