/*
 * Triple-DES helper keyed by a passphrase. The passphrase is hashed into a key, the text is
 * encrypted, and the result is Base64-encoded. Any exception is printed and turned into an empty
 * string.
 */
using SecureKeyGenerator.EncryptionCenter.Interfaces;
using System;
using System.Security.Cryptography;
using System.Text;

namespace SecureKeyGenerator.EncryptionCenter
{
    public class TripleDesEncryption : ITripleDesEncryption
    {
        private TripleDES CreateDes(string key)
        {
            var md5 = new MD5CryptoServiceProvider();
            var des = new TripleDESCryptoServiceProvider();
            // MD5 gives a 16-byte digest, which Triple-DES takes as a two-part key, so any
            // passphrase length works and the same passphrase always gives the same key.
            var md5Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            des.Key = md5Key;

            // BlockSize is 64 bits, so this is an 8-byte zero IV, and ECB mode below does not use
            // it.
            des.IV = new byte[des.BlockSize / 8];
            des.Padding = PaddingMode.PKCS7;
            des.Mode = CipherMode.ECB;
            return des;
        }

        public string Encrypt(string data, string key)
        {
            try
            {
                var des = CreateDes(key);
                var ct = des.CreateEncryptor();
                var input = Encoding.UTF8.GetBytes(data);
                // With PKCS7 padding the output grows to the next multiple of 8 bytes: 10 input
                // bytes give 16 bytes, which is 24 Base64 characters.
                var output = ct.TransformFinalBlock(input, 0, input.Length);
                return Convert.ToBase64String(output);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                return string.Empty;
            }
        }

        public string Decrypt(string data, string key)
        {
            try
            {
                var des = CreateDes(key);
                var ct = des.CreateDecryptor();
                var input = Convert.FromBase64String(data);
                var output = ct.TransformFinalBlock(input, 0, input.Length);
                return Encoding.UTF8.GetString(output);
            }
            catch (Exception e)
            {
                // A wrong key or bad Base64 ends up here, so an empty return can mean either a
                // failure or an empty plaintext.
                Console.WriteLine("Error: " + e.Message);
                return string.Empty;
            }
        }
    }
}
