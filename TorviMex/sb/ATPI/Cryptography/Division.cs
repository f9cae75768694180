/*
 * Encrypts and decrypts strings with AES-CBC under a key that each Division instance generates for
 * itself and never exposes. Text encoded by one instance can only be decoded by that same instance
 * while it exists. KeyDecode, the public/private key model used by Cryptography, is also declared
 * here.
 */
using System.Security.Cryptography;
using System.Text;

namespace TorviMex.sb.ATPI.Cryptography
{
    /// <summary>
    /// Provides methods for encoding and decoding data using AES encryption.
    /// </summary>
    internal class Division
    {
        /// <summary>
        /// 32 random bytes per instance, so AES-256.
        /// </summary>
        private readonly byte[] key = RandomNumberGenerator.GetBytes(32);

        public string encode(string plainText)
        {
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    byte[] encrypted = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV, PaddingMode.PKCS7);
                    // Output is the 16-byte IV followed by the ciphertext, in one Base64 string.
                    return Convert.ToBase64String(aes.IV.Concat(encrypted).ToArray());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string decode(string encryptedText)
        {
            try
            {
                byte[] data = Convert.FromBase64String(encryptedText);
                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    // Takes the first 16 bytes as the IV and the rest as ciphertext; bad Base64,
                    // short input or another instance's output makes it return null.
                    return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16), PaddingMode.PKCS7));
                }
            }
            catch (Exception)
            {
                return null;
            }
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
