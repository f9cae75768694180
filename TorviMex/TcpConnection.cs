/*
 * Plain data record for one TCP connection: local and remote address and port, the owning process
 * id, and the state as text.
 */
using System.Net;

public class TcpConnection
{
    public IPAddress LocalAddress { get; set; }
    public int LocalPort { get; set; }
    public IPAddress RemoteAddress { get; set; }
    public int RemotePort { get; set; }
    public int ProcessId { get; set; }
    public string State { get; set; }
}
