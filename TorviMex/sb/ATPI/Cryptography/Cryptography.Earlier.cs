/*
 * Groups string-based encrypt and decrypt entry points for AES, AES-GCM, Triple DES, RSA and
 * ChaCha20, along with key creation and two nested classes that hold results. As written, Create
 * and both ChaCha20 methods return an empty string, and every other method returns null without
 * reading its arguments.
 */
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace TorviMex.sb.ATPI.Cryptography
{
    internal class Cryptography
    {
        /// <summary>
        /// keySize, mode and curve are strings with defaults "256", "CBC" and "nistP256", so a
        /// caller holding a numeric key size must convert it to text first.
        /// </summary>
        public string Create(string algorithmType, string keySize = "256", string mode = "CBC", string curve = "nistP256")
        {
            return "";
        }
        public string EncryptAes(string plainText, string key)
        {
            return null;
        }

        public string DecryptAes(string cipherText, string key, string iv)
        {
            return null;
        }
        public string EncryptAesGcm(string plainText, string key)
        {
            return null;
        }
        public string DecryptAesGcm(string jsonData, string key)
        {
            return null;
        }
        public string EncryptTripleDes(string plainText, string key)
        {
            return null;
        }
        public string DecryptTripleDes(string cipherText, string key)
        {
            return null;
        }
        public string GenerateRSAKeyPair(int keySize = 2048)
        {
            return null;
        }
        public string EncryptRsa(string plainText, string publicKey)
        {
            return null;
        }
        public string DecryptRsa(string cipherText, string privateKey)
        {
            return null;
        }
        public string EncryptChaCha20(string plainText, string key)
        {
            return "";
        }
        public string DecryptChaCha20(string jsonData, string key)
        {
            return "";
        }


        /// <summary>
        /// Four string fields for encrypted data, tag, nonce and key. No method here creates an
        /// instance.
        /// </summary>
        public class EncryptionResult
        {
            public string EncryptedData { get; set; }
            public string Tag { get; set; }
            public string Nonce { get; set; }
            public string Key { get; set; }

        }
        /// <summary>
        /// Pairs the ciphertext with its IV, the same two values DecryptAes takes as separate
        /// arguments.
        /// </summary>
        public class EncryptionResultAES
        {
            public string EncryptedText { get; set; }
            public string Iv { get; set; }
        }
    }
}
