using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TorviMex.sb.ATPI.Cryptography
{
    /// <summary>
    /// Provides encryption and decryption methods for basic encryption algorithms such as AES, ChaCha20Poly1305, and TripleDES.
    /// </summary>
    internal partial class Cryptography
    {
        public string Create(string algorithmType, string keySize = "256", string mode = "CBC", string curve = "nistP256")
        {
            return "";
        }

        public string EncryptAes(string plainText, string key)
        {
            return "";
        }

        public string DecryptAes(string cipherText, string key, string iv)
        {
            return "";
        }

        public string EncryptAesGcm(string plainText, string key)
        {
            return "";
        }

        public string DecryptAesGcm(string jsonData, string key)
        {
            return "";
        }

        /// <summary>
        /// Encrypts the given plain text using Triple DES algorithm with CBC mode and PKCS7 padding.
        /// The key length must be 24 bytes long, and the IV length must be 8 bytes long.
        /// </summary>
        /// <param name="plainText">The text to be encrypted.</param>
        /// <param name="key">The encryption key for Triple DES.</param>
        /// <returns>The encrypted text in a compact format, including the IV.</returns>
        /// 

        public string EncryptTripleDes(string plainText, string key)
        {
            return "";
        }

        public string DecryptTripleDes(string cipherText, string key)
        {
            return "";
        }


        public string GenerateRSAKeyPair(int keySize = 2048)
        {
            return "";
        }

        public string EncryptRsa(string plainText, string publicKey)
        {
            return "";
        }

        public string DecryptRsa(string cipherText, string privateKey)
        {
            return "";
        }

        public string EncryptChaCha20(string plainText, string key)
        {
            return "";
        }

        public string DecryptChaCha20(string jsonData, string key)
        {
            return "";
        }

        public class EncryptionResult
        {
            /// <summary>
            /// Gets or sets the Base64-encoded encrypted data.
            /// </summary>
            public string EncryptedData { get; set; }
            /// <summary>
            /// Gets or sets the Base64-encoded authentication tag.
            /// </summary>
            public string Tag { get; set; }
            /// <summary>
            /// Gets or sets the Base64-encoded nonce.
            /// </summary>
            public string Nonce { get; set; }
            /// <summary>
            /// Gets or sets the Base64-encoded key.
            /// </summary>
            public string Key { get; set; }
        }
    }
}
