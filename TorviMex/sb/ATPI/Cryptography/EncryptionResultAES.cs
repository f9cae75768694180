namespace TorviMex.sb.ATPI.Cryptography
{
    internal partial class Cryptography
    {
        /// <summary>
        /// Represents the result of an encryption operation.
        /// </summary>
        public class EncryptionResultAES
        {
            /// <summary>
            /// The encrypted text represented as a Base64 string.
            /// </summary>
            public string EncryptedText { get; set; }

            /// <summary>
            /// The initialization vector (IV) used for encryption, represented as a Base64 string.
            /// </summary>
            public string Iv { get; set; }
        }
    }
}
