/*
 * Runs one full round trip on the local machine. It creates a key pair, makes a serial number,
 * turns it into an activation code and validates that code.
 */
using SecureKeyGenerator.Context;
using System;

namespace SecureKeyGenerator
{
    public class Program
    {
        private static void Main(string[] args)
        {
            var metaData = "Sample data (Optional)";

            var encryptionContext = new EncryptionContext();
            (var publicKey, var privateKey) = encryptionContext.RsaEncryption.GeneratePublicAndPrivateKey();

            // The same service holds both keys, so it both issues and checks the code on the
            // machine whose ID it read.
            var keyGenServices = new KeyGenServices(publicKey, privateKey, metaData);

            var encryptedSerialNumber = keyGenServices.GetSerialNumber();
            Console.WriteLine(encryptedSerialNumber);
            var activationCode = keyGenServices.GetActivationCode(encryptedSerialNumber);
            Console.WriteLine(activationCode);
            Console.WriteLine(keyGenServices.CheckUserValidation(activationCode)); // authenticate user
        }
    }
}
