using Jering.Javascript.NodeJS;

using System.Linq;
using System.Net.Http;


namespace TorviMex.sb.SDK.HTTPHost
{
    class HttpHost
    {
        public  INodeJSService? NodeSBProcess;
        protected int port;
        protected string message;
     
        /**
        The two-data Port and Path parameters from the 'process.env' environment variable, originally the environment_read() function.
        */
        public int Port() { return port; }
        /// <summary>
        /// Both accessors return their fields, which stay 0 and null until assigned.
        /// </summary>
        public string Path() { return message; }

        /// <summary>
        /// "process.env.port;" <br />
        /// "process.env.path + '\Projekt-SB.js' ;" <br />
        /// Standard for host initialization
        /// /// "\Projekt-SB.js" <br />
        /// </summary>
        public MultiplyResponse InstalizeProcess(string path, string homeFile)
        {
            return new MultiplyResponse { Success = true };
        }

        public MultiplyResponse KillNodeProcesAsync(int port)
        {

            return new MultiplyResponse { Success = true };
        }

        public bool CheckPortIsAvaliable(int port)
        {
            return false;
        }
    }


    public class MultiplyResponse
    {
        public bool Success { get; set; }
        public int Result { get; set; }

        /// <summary>
        /// Null converts to 0 instead of throwing. Success is dropped, so a failed and a successful
        /// response with Result 0 convert alike.
        /// </summary>
        public static implicit operator int(MultiplyResponse v)
        {
            return v != null ? v.Result : 0;
        }
    }
}
