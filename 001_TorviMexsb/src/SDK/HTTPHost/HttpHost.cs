using Jering.Javascript.NodeJS;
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
    public INodeJSService NodeSBProcess;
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
            // Blocks the calling thread on the async Node call; the returned string is used as the
            // host IP.
            var response = NodeSBProcess.InvokeFromStringAsync<string>(Node.NodeHostProfile(path, homeFile, "RentetroScreenSharing")).GetAwaiter().GetResult();
            var IP = response;
            // Always reported as 9090, not read from the Node response.
            port = 9090;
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
    /// Scans active TCP connections for the given local port; Result 9 means no connection matched.
    /// </summary>
    public MultiplyResponse KillNodeProcesAsync(int port)
    {
        MultiplyResponse response = new MultiplyResponse();

        IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
        TcpConnectionInformation[] connections = properties.GetActiveTcpConnections();

        foreach (TcpConnectionInformation connection in connections)
        {
            if (connection.LocalEndPoint.Port == port)
            {
                Process process = Process.GetProcessById(connection.LocalEndPoint.Port);
                return new() { Success = true, Result = process.Id };
            }
        }

        return new() { Success = false, Result = 9};
    }

    /// <summary>
    /// GetActiveTcpConnections lists connections, not listeners; a port counts as taken only while
    /// some connection uses it locally.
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
