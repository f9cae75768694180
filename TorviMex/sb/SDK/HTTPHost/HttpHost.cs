using Jering.Javascript.NodeJS;
using Microsoft.Extensions.DependencyInjection;
using TorviMex.sb.SDK.Instalize;
using TorviMex.sb.SDK.Network;
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace TorviMex.sb.SDK.HTTPHost;

/// <summary>
/// Starts a Node-hosted web profile and keeps its port and startup message.
/// </summary>
class HttpHost
{
    public INodeJSService NodeSBProcess = new ServiceCollection().AddNodeJS().BuildServiceProvider().GetRequiredService<INodeJSService>();
    protected int port;
    protected string message;

    public int Port()
    {
        return port;
    }

    public string Path()
    {
        return message;
    }

    public MultiplyResponse InstalizeProcess(string path, string homeFile)
    {
        try
        {
            // Blocks the calling thread on the async Node call; the returned string is the host
            // address "IP:port", the port being the one Node picked.
            var response = NodeSBProcess.InvokeFromStringAsync<string>(Node.NodeHostProfile(path, homeFile, "RentetroScreenSharing")).GetAwaiter().GetResult();
            var IP = response.Substring(0, response.LastIndexOf(':'));
            port = int.Parse(response.Substring(response.LastIndexOf(':') + 1));
            message = JsonSerializer.Serialize(new { Message = $"Running on http://{IP}:{port}" });
            return new() { Success = true, Result = port };
        }
        catch (Exception ex)
        {
            // On failure port and message keep their previous values and Result is 0.
            Debugger.Log("Error: " + ex.Message);
            return new() { Success = false, Result = 0 };
        }
    }

    /// <summary>
    /// Looks for the listener on the given local port and stops the Node service serving it;
    /// Result 9 means no listener matched.
    /// </summary>
    public MultiplyResponse KillNodeProcesAsync(int port)
    {
        IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
        System.Net.IPEndPoint[] listeners = properties.GetActiveTcpListeners();

        foreach (System.Net.IPEndPoint listener in listeners)
        {
            if (listener.Port == port)
            {
                // Disposing the Node service kills its process, and the server on the port with it.
                NodeSBProcess.Dispose();
                return new() { Success = true, Result = port };
            }
        }

        return new() { Success = false, Result = 9};
    }

    /// <summary>
    /// A port counts as taken while some connection uses it locally or a listener is bound to it.
    /// </summary>
    public bool CheckPortIsAvaliable(int port) 
    {
        IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
        TcpConnectionInformation[] connections = properties.GetActiveTcpConnections();

        foreach (TcpConnectionInformation connection in connections)
        {
            if (connection.LocalEndPoint.Port == port)
            {
                return false;
            }
        }
        foreach (System.Net.IPEndPoint listener in properties.GetActiveTcpListeners())
        {
            if (listener.Port == port)
            {
                return false;
            }
        }

        return true;
    }
}

/// <summary>
/// A success flag plus an int whose meaning depends on the method, a port or a process id.
/// </summary>
public class MultiplyResponse
{
    public bool Success { get; set; }
    public int Result { get; set; }
}
