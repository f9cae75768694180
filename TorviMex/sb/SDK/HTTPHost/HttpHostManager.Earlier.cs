/*
 * Keeps an optional port-keyed dictionary of HttpHost instances beside port and message fields;
 * both methods hand back a newly built MultiplyResponse.
 */
using System.Collections.Generic;

namespace TorviMex.sb.SDK.HTTPHost
{
    class HttpHostManager
    {
        public Dictionary<int, HttpHost>? NodeSBProcessAll;
        protected int port;
        protected string message;

        public MultiplyResponse InstalizeProcess(string path, string homeFile)
        {
            // A default MultiplyResponse has Success false and Result 0, so its implicit int
            // conversion gives 0.
            return new MultiplyResponse();
        }


        public  MultiplyResponse KillNodeProcesAsync(int port)
        {
            return new MultiplyResponse();
        }
    }
}
