using SecureKeyGenerator.EncryptionCenter;

namespace DraveNo.Models.Utilities
{
    /// <summary>
    /// Encrypts the stored passwords with the key generator's Triple DES cipher and default key.
    /// </summary>
    public static class StringUtil
    {
        private static readonly TripleDesEncryption _tripleDesEncryption = new TripleDesEncryption();

        public static string Encrypt(string text)
        {
            return _tripleDesEncryption.Encrypt(text, SecureKeyGenerator.Utilities.Constants.DefaultKey);
        }

        public static string Decrypt(string text)
        {
            return _tripleDesEncryption.Decrypt(text, SecureKeyGenerator.Utilities.Constants.DefaultKey);
        }
    }
}
