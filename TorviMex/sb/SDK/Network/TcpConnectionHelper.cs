/*
 * Declares a sequential-layout struct of six unsigned fields describing a TCP row with an owning
 * process id, and GetAllTcpConnections, which returns a new empty list.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace TorviMex.sb.SDK.Network
{
    public class TcpConnectionHelper
    {
   
        /// <summary>
        /// Sequential layout keeps the fields in their declared order, which marshalling to native
        /// memory depends on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_TCPROW_OWNER_PID
        {
            public uint State;
            public uint LocalAddr;
            public uint LocalPort;
            public uint RemoteAddr;
            public uint RemotePort;
            public uint OwningPid;
        }


        public static List<TcpConnection> GetAllTcpConnections()
        {

            return new List<TcpConnection>();
        }
    }
}
