/*
 * Encrypt and Decrypt both take the payload and a key string, and RSA adds key-pair generation.
 */
using System;

namespace SecureKeyGenerator.EncryptionCenter.Interfaces
{
    public interface IEncryptionBase
    {
        string Encrypt(string data, string key);
        string Decrypt(string data, string key);
    }
    public interface IRsaEncryption : IEncryptionBase
    {
        /// <summary>
        /// RsaEncryption returns the public-only XML key as Item1 and the full private XML key as
        /// Item2.
        /// </summary>
        Tuple<string, string> GeneratePublicAndPrivateKey();
    }
    public interface ITripleDesEncryption : IEncryptionBase
    {
    }
}
