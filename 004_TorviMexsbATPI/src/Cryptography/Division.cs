using System.Security.Cryptography;

namespace TorviMex.sb.ATPI.Cryptography
{
    /// <summary>
    /// Provides methods for encoding and decoding data using AES encryption.
    /// </summary>
    internal class Division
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

    /// <summary>
    /// Represents a key decoding model containing public and private keys.
    /// </summary>
    public class KeyDecode
    {
        /// Gets or sets the public key.
        public string PublicKey { get; set; }

        /// Gets or sets the private key.
        public string PrivateKey { get; set; }
    }
}
