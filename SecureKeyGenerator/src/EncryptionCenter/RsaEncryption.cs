/*
 * Wraps RSACryptoServiceProvider with XML key strings: text goes through UTF-8, is encrypted, and
 * comes back as Base64, and decryption reverses each step.
 */
using SecureKeyGenerator.EncryptionCenter.Interfaces;
using System;
using System.Security.Cryptography;
using System.Text;

namespace SecureKeyGenerator.EncryptionCenter
{
    internal class RsaEncryption : IRsaEncryption
    {
        public string Encrypt(string data, string publicKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                // Passing false selects PKCS#1 v1.5 padding instead of OAEP, so the plaintext is
                // limited by the key size (117 bytes for a 1024-bit key), and longer input throws.
                byte[] encryptedData = rsa.Encrypt(bytes, false);
                return Convert.ToBase64String(encryptedData);
            }
        }

        public string Decrypt(string data, string privateKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                byte[] bytes = Convert.FromBase64String(data);
                byte[] decryptedData = rsa.Decrypt(bytes, false);
                return Encoding.UTF8.GetString(decryptedData);
            }
        }

        public Tuple<string, string> GeneratePublicAndPrivateKey()
        {
            // A fresh provider makes a new random key of the default size, and the using block
            // discards it once both XML forms are exported.
            using (RSA rsa = new RSACryptoServiceProvider())
            {
                string publicKey = rsa.ToXmlString(false);
                string privateKey = rsa.ToXmlString(true);
                return Tuple.Create(publicKey, privateKey);
            }
        }
    }
}
