/*
 * Division's encode and decode each return an empty string, whatever text they are given.
 */
using System.Security.Cryptography;

namespace TorviMex.sb.ATPI.Cryptography
{
    internal  class Division
    {
        public string encode(string plainText)
        {
            return "";

        }
        public string decode(string encryptedText)
        {
            return "";
        }
    }
}
