/*
 * Keeps a map from int keys to HttpHost instances, plus a port and message pair. Both methods
 * return a default MultiplyResponse (Success false, Result 0) and touch none of that state.
 */
using Jering.Javascript.NodeJS;
using TorviMex.sb.SDK.Network;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace TorviMex.sb.SDK.HTTPHost;

class HttpHostManager
{
    public Dictionary<int, HttpHost>? NodeSBProcessAll = new Dictionary<int , HttpHost>();
    protected int port;
    protected string message;

    public MultiplyResponse InstalizeProcess(string path, string homeFile)
    {
        return new();
    }

    public MultiplyResponse KillNodeProcesAsync(int port)
    {
        return new();
    }
}
