using System.Text.Json;

namespace TorviMex.sb.SDK.HTTPHost;

/// <summary>
/// Node modules that HttpHost runs.
/// </summary>
static class Node
{
    /// <summary>
    /// A web host serving the folder path, with homeFile as "/", on a port Node picks on 127.0.0.1;
    /// it answers "127.0.0.1:port".
    /// </summary>
    public static string NodeHostProfile(string path, string homeFile, string name)
    {
        return $@"
            const http = require('http'), fs = require('fs'), p = require('path');
            const root = p.resolve({JsonSerializer.Serialize(path)}), home = {JsonSerializer.Serialize(homeFile)};
            const types = {{ '.html': 'text/html', '.js': 'text/javascript', '.css': 'text/css', '.json': 'application/json', '.png': 'image/png', '.svg': 'image/svg+xml' }};
            module.exports = (callback) => {{
                const server = http.createServer((req, res) => {{
                    const url = decodeURIComponent(req.url.split('?')[0]);
                    const file = p.join(root, url === '/' ? home : url);
                    fs.readFile(file, (error, data) => {{
                        if (error || !file.startsWith(root + p.sep)) {{ res.writeHead(404); return res.end(); }}
                        res.writeHead(200, {{ 'Content-Type': types[p.extname(file).toLowerCase()] || 'application/octet-stream', 'Server': {JsonSerializer.Serialize(name)} }});
                        res.end(data);
                    }});
                }});
                server.listen(0, '127.0.0.1', () => callback(null, '127.0.0.1:' + server.address().port));
            }};";
    }
}
