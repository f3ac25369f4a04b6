/*
 * Lazily creates one RsaEncryption and one TripleDesEncryption the first time each property is
 * read, and reuses that same instance on later reads of the same context.
 */
using SecureKeyGenerator.EncryptionCenter;
using SecureKeyGenerator.EncryptionCenter.Interfaces;

namespace SecureKeyGenerator.Context
{
    public class EncryptionContext
    {
        private IRsaEncryption _rsaEncryption;
        public IRsaEncryption RsaEncryption => _rsaEncryption ?? (_rsaEncryption = new RsaEncryption());


        private ITripleDesEncryption _tripleDesEncryption;
        public ITripleDesEncryption TripleDesEncryption => _tripleDesEncryption ?? (_tripleDesEncryption = new TripleDesEncryption());
    }
}
