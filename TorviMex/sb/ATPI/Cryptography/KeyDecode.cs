/*
 * Plain holder for a public and private key string pair.
 */
namespace TorviMex.sb.ATPI.Cryptography
{
    public  class KeyDecode
    {
        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }
    }
}
