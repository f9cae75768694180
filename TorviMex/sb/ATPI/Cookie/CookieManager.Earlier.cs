/*
 * Cookie manager whose Add always returns false and whose Get always returns null.
 */
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Cookie
{
    internal class CookieManager
    {
        public bool Add()
        {
            return false;
        }
        public string Get()
        {
            return null;
        }
    }
}
