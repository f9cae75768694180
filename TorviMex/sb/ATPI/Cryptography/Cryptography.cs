/*
 * Wraps .NET cryptography primitives behind string-in, string-out methods for AES-CBC, AES-GCM,
 * TripleDES, RSA-OAEP and ChaCha20-Poly1305. Keys, ciphertexts, IVs, nonces and tags all travel as
 * Base64, and multi-part results travel as JSON made by Newtonsoft. Create makes a key in the
 * format that the matching encrypt method expects; the decrypt methods accept what their encrypt
 * partner returned. Every method catches all exceptions and returns null, so null is the only
 * failure signal and the cause is lost.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;

namespace TorviMex.sb.ATPI.Cryptography
{
    /// <summary>
    /// Provides encryption and decryption methods for basic encryption algorithms such as AES, ChaCha20Poly1305, and TripleDES.
    /// </summary>
    internal partial class Cryptography
    {
        /// <summary>
        /// Creates a new random key, or a key pair, for the named algorithm and returns it
        /// Base64-encoded, or as KeyDecode JSON for RSA and EC.
        /// </summary>
        public string Create(string algorithmType, string keySize = "256", string mode = "CBC", string curve = "nistP256")
        {
            try
            {
                // Dashes are removed and case is ignored, so "aes-gcm", "AES-GCM" and "AesGcm" all
                // become "AESGCM" and reach the AES case.
                switch (algorithmType.Replace("-", "").ToUpperInvariant())
                {
                    case "AES":
                    case "AESGCM":
                        using (var aes = Aes.Create())
                        {
                            // Setting KeySize makes a new random key of that size; "256" gives 32
                            // bytes, which is 44 Base64 characters, while a non-number or an
                            // unsupported size throws and the method returns null.
                            aes.KeySize = int.Parse(keySize);
                            return Convert.ToBase64String(aes.Key);
                        }
                    case "TRIPLEDES":
                    case "3DES":
                        // keySize has no effect here; the key has the TripleDES default length of
                        // 24 bytes.
                        using (var des = TripleDES.Create())
                            return Convert.ToBase64String(des.Key);
                    case "CHACHA20":
                    case "CHACHA20POLY1305":
                        // 32 random bytes, the only key length ChaCha20Poly1305 accepts.
                        return Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
                    case "RSA":
                        // keySize is the RSA modulus size in bits; GenerateRSAKeyPair returns null
                        // on its own when that size is refused.
                        return GenerateRSAKeyPair(int.Parse(keySize));
                    case "EC":
                    case "ECDSA":
                    case "ECDH":
                        // The curve is looked up by friendly name, so "nistP256", "nistP384" and
                        // "nistP521" work, and an unknown name throws and gives null.
                        using (var ec = ECDsa.Create(ECCurve.CreateFromFriendlyName(curve)))
                            return JsonConvert.SerializeObject(new KeyDecode { PublicKey = Convert.ToBase64String(ec.ExportSubjectPublicKeyInfo()), PrivateKey = Convert.ToBase64String(ec.ExportPkcs8PrivateKey()) });
                    default:
                        // Unrecognised algorithm names return null, the same value as a failure.
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Encrypts with AES-CBC under a fresh random IV and returns JSON with EncryptedText and
        /// Iv; DecryptAes needs both parts.
        /// </summary>
        public string EncryptAes(string plainText, string key)
        {
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = Convert.FromBase64String(key);
                    // Aes.Create generates a random IV, so the same text and key give different
                    // ciphertext each time; PKCS7 pads to 16-byte blocks, so 5 bytes become 16 and
                    // exactly 16 become 32.
                    byte[] encrypted = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV, PaddingMode.PKCS7);
                    return JsonConvert.SerializeObject(new EncryptionResultAES { EncryptedText = Convert.ToBase64String(encrypted), Iv = Convert.ToBase64String(aes.IV) });
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// cipherText, key and iv must all be Base64; a wrong key or IV usually fails the padding
        /// check, which throws and gives null.
        /// </summary>
        public string DecryptAes(string cipherText, string key, string iv)
        {
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = Convert.FromBase64String(key);
                    return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), Convert.FromBase64String(iv), PaddingMode.PKCS7));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Encrypts with AES-GCM and returns JSON with the ciphertext, the tag, the nonce, and the
        /// key string as it was given.
        /// </summary>
        public string EncryptAesGcm(string plainText, string key)
        {
            try
            {
                byte[] keyBytes = Convert.FromBase64String(key);
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                // NonceByteSizes.MaxSize is 12 and TagByteSizes.MaxSize is 16; the nonce is random
                // for each call, so a key can be reused without repeating a nonce.
                byte[] nonce = RandomNumberGenerator.GetBytes(AesGcm.NonceByteSizes.MaxSize);
                byte[] tag = new byte[AesGcm.TagByteSizes.MaxSize];
                // GCM adds no padding, so the ciphertext is exactly as long as the UTF-8
                // plaintext.
                byte[] encrypted = new byte[data.Length];

                // The key must decode to 16, 24 or 32 bytes; any other length throws and gives
                // null.
                using (var aesGcm = new AesGcm(keyBytes, tag.Length))
                    aesGcm.Encrypt(nonce, data, encrypted, tag);

                return JsonConvert.SerializeObject(new EncryptionResult { EncryptedData = Convert.ToBase64String(encrypted), Tag = Convert.ToBase64String(tag), Nonce = Convert.ToBase64String(nonce), Key = key });
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads EncryptedData, Tag and Nonce from the JSON, but decrypts with the key argument
        /// rather than the Key stored in the JSON.
        /// </summary>
        public string DecryptAesGcm(string jsonData, string key)
        {
            try
            {
                var result = JsonConvert.DeserializeObject<EncryptionResult>(jsonData);
                byte[] encrypted = Convert.FromBase64String(result.EncryptedData);
                byte[] tag = Convert.FromBase64String(result.Tag);
                byte[] decrypted = new byte[encrypted.Length];

                using (var aesGcm = new AesGcm(Convert.FromBase64String(key), tag.Length))
                    aesGcm.Decrypt(Convert.FromBase64String(result.Nonce), encrypted, tag, decrypted);

                return Encoding.UTF8.GetString(decrypted);
            }
            catch (Exception)
            {
                return null;
            }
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
            try
            {
                using (var des = TripleDES.Create())
                {
                    des.Key = Convert.FromBase64String(key);
                    byte[] encrypted = des.EncryptCbc(Encoding.UTF8.GetBytes(plainText), des.IV, PaddingMode.PKCS7);
                    // The result is the 8-byte IV followed by the ciphertext in one Base64 string,
                    // so DecryptTripleDes needs no separate IV.
                    return Convert.ToBase64String(des.IV.Concat(encrypted).ToArray());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string DecryptTripleDes(string cipherText, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(cipherText);
                using (var des = TripleDES.Create())
                {
                    des.Key = Convert.FromBase64String(key);
                    // Splits the decoded bytes back into the first 8 bytes as the IV and the rest
                    // as the ciphertext; input shorter than 8 bytes throws and gives null.
                    return Encoding.UTF8.GetString(des.DecryptCbc(data.AsSpan(8), data.AsSpan(0, 8), PaddingMode.PKCS7));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns KeyDecode JSON with the public key as Base64 SubjectPublicKeyInfo and the
        /// private key as Base64 PKCS#8, the formats EncryptRsa and DecryptRsa import.
        /// </summary>
        public string GenerateRSAKeyPair(int keySize = 2048)
        {
            try
            {
                using (var rsa = RSA.Create(keySize))
                    return JsonConvert.SerializeObject(new KeyDecode { PublicKey = Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo()), PrivateKey = Convert.ToBase64String(rsa.ExportPkcs8PrivateKey()) });
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string EncryptRsa(string plainText, string publicKey)
        {
            try
            {
                using (var rsa = RSA.Create())
                {
                    rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
                    // OAEP with SHA-256 limits one message to the key size minus 66 bytes; a
                    // 2048-bit key (256 bytes) takes at most 190 UTF-8 bytes, and longer text
                    // throws and gives null.
                    return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(plainText), RSAEncryptionPadding.OaepSHA256));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string DecryptRsa(string cipherText, string privateKey)
        {
            try
            {
                using (var rsa = RSA.Create())
                {
                    // Expects the Base64 PKCS#8 PrivateKey from GenerateRSAKeyPair; a mismatched
                    // key makes Decrypt throw, which gives null.
                    rsa.ImportPkcs8PrivateKey(Convert.FromBase64String(privateKey), out _);
                    return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(cipherText), RSAEncryptionPadding.OaepSHA256));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string EncryptChaCha20(string plainText, string key)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                // ChaCha20-Poly1305 uses a 12-byte nonce and a 16-byte tag; the nonce is random
                // for each call.
                byte[] nonce = RandomNumberGenerator.GetBytes(12);
                byte[] tag = new byte[16];
                byte[] encrypted = new byte[data.Length];

                // The key must decode to exactly 32 bytes, which is what Create makes for
                // "ChaCha20".
                using (var chaCha = new ChaCha20Poly1305(Convert.FromBase64String(key)))
                    chaCha.Encrypt(nonce, data, encrypted, tag);

                // Same JSON shape as EncryptAesGcm, so both algorithms share EncryptionResult and
                // their outputs look alike; the caller must remember which algorithm was used.
                return JsonConvert.SerializeObject(new EncryptionResult { EncryptedData = Convert.ToBase64String(encrypted), Tag = Convert.ToBase64String(tag), Nonce = Convert.ToBase64String(nonce), Key = key });
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string DecryptChaCha20(string jsonData, string key)
        {
            try
            {
                var result = JsonConvert.DeserializeObject<EncryptionResult>(jsonData);
                byte[] encrypted = Convert.FromBase64String(result.EncryptedData);
                byte[] decrypted = new byte[encrypted.Length];

                using (var chaCha = new ChaCha20Poly1305(Convert.FromBase64String(key)))
                    chaCha.Decrypt(Convert.FromBase64String(result.Nonce), encrypted, Convert.FromBase64String(result.Tag), decrypted);

                return Encoding.UTF8.GetString(decrypted);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// JSON model shared by the AES-GCM and ChaCha20 methods; every property is a Base64
        /// string.
        /// </summary>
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
