/*
 * Holds a client list, a port and a browser reference for a WebSocket host. Every method returns a
 * fixed value (false or 0) without reading those fields.
 */
using Jering.Javascript.NodeJS;
using TorviMex.sb.SDK.HTTPHost;
using System.Text.Json;
using Newtonsoft.Json;
using System.Text.Json.Nodes;
using CefSharp.DevTools.Browser;
using TorviMex.sb.SDK.Systems;
using System.Windows;
using CefSharp.Wpf;
using Microsoft.Win32;
using WebSocketSharp.Server;
using WebSocketSharp;
using System.Net.NetworkInformation;

namespace TorviMex.sb.SDK.Network;

public class WebSocketServerHost
{
    public WebSocketClientList webSocketClientList;
    /// <summary>
    /// A short holds 0 to 32767, only part of the TCP port range up to 65535.
    /// </summary>
    public short Port;
    public ChromiumWebBrowser Browser;

    public bool Stop()
    {
        return false;
    }

    public int GetPort()
    {
        return 0;
    }

    public bool IsSecure()
    {
        return false;
    }

    public bool IsListening()
    {
        return false;
    }
}
