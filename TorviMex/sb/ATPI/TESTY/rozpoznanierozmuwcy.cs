/*
 * Declares an empty class with no members in the TESTY namespace.
 */
using System.Net.Sockets;

namespace TorviMex.sb.ATPI.TESTY
{
    class rozpoznanierozmuwcy
    {
    }
}
