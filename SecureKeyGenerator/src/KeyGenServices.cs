/*
 * Issues and checks machine-bound activation codes. GetSerialNumber joins this machine's OS serial
 * and the metadata with the 'N' marker and RSA-encrypts them with the public key.
 * GetActivationCode decrypts that with the private key and splits the two parts again. Each part
 * is Triple-DES encrypted under a fresh random passphrase, which is embedded next to its
 * ciphertext by a randomly chosen DistributionMethod, and both packages are combined into one
 * code. CheckUserValidation unpacks the code, decrypts both parts and compares them with the
 * values stored at construction.
 */
using SecureKeyGenerator.Context;
using SecureKeyGenerator.Utilities;
using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;

namespace SecureKeyGenerator
{
    public class KeyGenServices
    {
        private readonly string _publicKey;
        private readonly string _privateKey;
        private readonly string _computerID;
        private readonly string _metaData;

        private readonly EncryptionContext _encryptionContext;
        private readonly DistributionCenter _distributionCenter;

        public KeyGenServices(string publicKey, string privateKey, string metaData)
        {
            _publicKey = publicKey ?? string.Empty;
            _privateKey = privateKey ?? string.Empty;
            _metaData = metaData ?? string.Empty;
            // The ID is read once here for validation, while GetSerialNumber queries it again on
            // every call.
            _computerID = GetComputerID();

            _encryptionContext = new EncryptionContext();
            _distributionCenter = new DistributionCenter();
        }

        private string GetComputerID()
        {
            try
            {
                var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                var collection = searcher.Get();
                foreach (var item in collection.Cast<ManagementObject>())
                {
                    // Only the first WMI result is used. A null SerialNumber throws here and, like
                    // a failed query, falls through to "N/A".
                    return item["SerialNumber"].ToString();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }

            return "N/A";
        }

        public string GetSerialNumber()
        {
            // The 'N' marker lets GetActivationCode find where the computer ID ends, e.g. "123-45"
            // and "abc" become "123-45Nabc".
            var content = GetComputerID() + Constants.SignOfExtraDataString + _metaData;

            try
            {
                var encryptedSerialNumber = _encryptionContext.RsaEncryption.Encrypt(content, _publicKey);
                return encryptedSerialNumber;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
        }

        private string GenerateRandom64ByteKey()
        {
            using (var random = new RNGCryptoServiceProvider())
            {
                var bytes = new byte[64];
                random.GetBytes(bytes);
                // 64 bytes encode to 88 Base64 characters, which later become the key length
                // written after 'Z'.
                return Convert.ToBase64String(bytes);
            }
        }


        public string GetActivationCode(string encryptedSerialNumber)
        {
            try
            {
                var userIdentity = _encryptionContext.RsaEncryption.Decrypt(encryptedSerialNumber, _privateKey);
                // Item1 is everything after the first 'N', so for "123-45Nabc" the extra data is
                // "abc".
                var extraData = _distributionCenter.SplitStringsByMarker(userIdentity, Constants.SignOfExtraDataString).Item1;
                // Removing "abc" leaves "123-45N", and with empty metadata the whole "123-45N" is
                // kept. In both cases the trailing marker is what the Substring below drops,
                // giving "123-45".
                var computerIDWithMarker = extraData.Length == 0 ? userIdentity : userIdentity.Replace(extraData, string.Empty);
                var computerID = computerIDWithMarker.Substring(0, computerIDWithMarker.Length - 1);

                var textEncryptionPrivateKey = GenerateRandom64ByteKey();
                var encryptedText = _encryptionContext.TripleDesEncryption.Encrypt(computerID, textEncryptionPrivateKey);

                var firstDistributionMethodIndex = GetRandomDistributionMethodIndex();
                // The random passphrase travels inside the code itself, packed with its ciphertext
                // as "methodAjoinedZ88".
                var joinedEncryptedTextWithTextEncryptionPrivateKey = _distributionCenter.DistributeTexts(encryptedText, textEncryptionPrivateKey, (DistributionMethod)firstDistributionMethodIndex);

                var secondDistributionMethodIndex = GetRandomDistributionMethodIndex();
                var encryptedExtraData = GenerateRandom64ByteKey();
                var encryptedExtraDataText = _encryptionContext.TripleDesEncryption.Encrypt(extraData, encryptedExtraData);
                var joinedEncryptedExtraDataTextWithTextEncryptionPrivateKey = _distributionCenter.DistributeTexts(encryptedExtraDataText, encryptedExtraData, (DistributionMethod)secondDistributionMethodIndex);
                var randomWhiteSpace = GenerateRandom64ByteKey();
                var randomDistributionMethodIndex = GetRandomDistributionMethodIndex();

                // The extra-data package is passed as the main text and the computer-ID package as
                // the inserted text. CheckUserValidation relies on this order when it reads the
                // computer ID from the second item.
                var activationCode = _distributionCenter.DistributeTexts(joinedEncryptedExtraDataTextWithTextEncryptionPrivateKey, joinedEncryptedTextWithTextEncryptionPrivateKey, (DistributionMethod)randomDistributionMethodIndex);
                return activationCode;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
        }

        private int GetRandomDistributionMethodIndex()
        {
            var values = Enum.GetValues(typeof(DistributionMethod));
            var random = new Random();
            // Picks uniformly among the four enum values, so the result is 0 to 3.
            var randomDistributionMethod = (DistributionMethod)values.GetValue(random.Next(values.Length));
            return (int)randomDistributionMethod;
        }

        public bool CheckUserValidation(string inputUser = null)
        {
            try
            {
                // The outer decode returns the main text first, which is the extra-data package,
                // and the inserted computer-ID package second.
                var (firstText, secondText) = _distributionCenter.DecodeDistributedText(inputUser);
                var computerIDParts = _distributionCenter.DecodeDistributedText(secondText);
                var encryptedText = computerIDParts.Item1;
                var encryptedTextKey = computerIDParts.Item2;
                var extraDataParts = _distributionCenter.DecodeDistributedText(firstText);
                var encryptedExtraTextData = extraDataParts.Item1;
                var encryptedExtraDataTextKey = extraDataParts.Item2;
                var comID = _encryptionContext.TripleDesEncryption.Decrypt(encryptedText, encryptedTextKey);
                var data = _encryptionContext.TripleDesEncryption.Decrypt(encryptedExtraTextData, encryptedExtraDataTextKey);
                // Both checks must match. A null or malformed code throws during decoding and the
                // catch returns false.
                var checkUserResult = comID == _computerID && data == _metaData;
                return checkUserResult;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                return false;
            }
        }
    }
}
