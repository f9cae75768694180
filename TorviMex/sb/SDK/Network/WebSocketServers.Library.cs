/*
 * websocket-sharp session behavior that mirrors connections into the embedded browser. On open it
 * registers the session in the shared client list and calls the page's run_websocket_onlogin; on
 * close it removes the entry and calls run_websocket_onlogout. Incoming messages are parsed as
 * JSON and only logged at Debug level. Browser, webSocketClientList and
 * webSocketWebConcoleConstructor are dereferenced without checks, so all three must be set before
 * a connection arrives.
 */
using CefSharp;
using CefSharp.DevTools.Browser;
using Jering.Javascript.NodeJS;
using TorviMex.sb.ATPI;
using System;
using System.Collections.Generic;
using CefSharp.Wpf;
using WebSocketSharp.Server;
using WebSocketSharp;
using Newtonsoft.Json;
using System.Text.Json;
using static TorviMex.sb.SDK.IO.Paths;
using Newtonsoft.Json.Linq;
using TorviMex.sb.SDK.Systems;

namespace TorviMex.sb.SDK.Network;

public class WebSocketServers : WebSocketBehavior
{
    public ChromiumWebBrowser? Browser;
    public WebSocketClientList webSocketClientList;
    public float Version;
    public WebSocketWebConcoleConstructor webSocketWebConcoleConstructor;

    protected override async void OnOpen()
    {
        // The entry is read before Add so that a name already stored for this session ID is
        // carried over. For a new ID, client is null and the name becomes null.
        var client = webSocketClientList.get(ID);

        // The key is stored as the text "NULL", and IPPORT is stored empty.
        webSocketClientList.Add(ID,"NULL",Context.UserEndPoint.Address.ToString(), Context.UserEndPoint.Port.ToString(), "", client?.Name, this);

        // getDataList serializes twice: the entry first becomes JSON text, and that text is then
        // encoded as a quoted string, such as "{\"ID\":\"abc\",...}". The page therefore receives
        // its last argument as a string, not an object.
        var json = getDataList(ID);
        // Because OnOpen is async void, exceptions from this script call are not returned to
        // websocket-sharp. The port is inserted unquoted, as a number.
        await Browser.EvaluateScriptAsync($"run_websocket_onlogin('{ID}', 'Server to Client', \"{Context.UserEndPoint.Address.ToString()}\", {Context.UserEndPoint.Port.ToString()}, \"5AHGD17\", 'Online device', \"upload-device-ws-onlogin\", {json})");
    }
    protected override void OnMessage(MessageEventArgs e)
    {
        // Text that is not JSON makes DeserializeObject throw inside this handler.
        object data = webSocketWebConcoleConstructor.ToObject(e.Data);
        Log.Debug($"{data}");
    }
    protected override void OnClose(CloseEventArgs e)
    {
        Log.SInfo($"WebSocket connection closed from: {ID}, {Context.UserEndPoint.Address.ToString()}:{Context.UserEndPoint.Port.ToString()} (Code: {e.Code})");
        // The name is read before Remove, because the entry is gone afterwards.
        var name = webSocketClientList.get(ID)?.Name;
        webSocketClientList.Remove(ID);
        // Not awaited, so the handler returns before the script runs. JsonConvert turns the name
        // into a quoted string, or "" when there is none.
        Browser.EvaluateScriptAsync($"run_websocket_onlogout(\"{ID}\", \"Server to Client\", \"{Context.UserEndPoint.Address.ToString()}\", {Context.UserEndPoint.Port.ToString()}, \"5AHGD17\", {JsonConvert.SerializeObject(name ?? "")}, \"upload-device-ws-onlogin\")");
    }

    public bool SendJson(object data)
    {
        // Send belongs to this session, so the JSON goes only to this client.
        Send(JsonConvert.SerializeObject(data));
        return true;
    }

    protected string getDataList(string ID)
    {
        // Passing a missing ID yields the string "null", encoded again as "\"null\"".
        return JsonConvert.SerializeObject($"{WebSocketClientListAbstract.ConvertToJson(webSocketClientList.get(ID))}");
    }
}
