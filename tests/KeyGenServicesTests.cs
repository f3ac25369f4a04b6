using SecureKeyGenerator;
using SecureKeyGenerator.Context;
using System;
using Xunit;

namespace Tests
{
    public class KeyGenServicesTests
    {
        private const string MetaData = "Sample data (Optional)";
        private readonly string _publicKey;
        private readonly string _privateKey;

        public KeyGenServicesTests()
        {
            (_publicKey, _privateKey) = new EncryptionContext().RsaEncryption.GeneratePublicAndPrivateKey();
        }

        [Fact]
        public void ActivationCodeFromThisMachinesSerialNumber_IsAccepted_OnlyWithTheSameExtraData()
        {
            var keyGenServices = new KeyGenServices(_publicKey, _privateKey, MetaData);

            var activationCode = keyGenServices.GetActivationCode(keyGenServices.GetSerialNumber());

            Assert.True(keyGenServices.CheckUserValidation(activationCode));
            Assert.False(new KeyGenServices(_publicKey, _privateKey, "Other data").CheckUserValidation(activationCode));
        }

        [Fact]
        public void ActivationCodeFromAnotherMachinesSerialNumber_IsRefused()
        {
            var keyGenServices = new KeyGenServices(_publicKey, _privateKey, MetaData);
            var serialNumber = new EncryptionContext().RsaEncryption.Encrypt("someid" + 'N' + MetaData, _publicKey);

            Assert.False(keyGenServices.CheckUserValidation(keyGenServices.GetActivationCode(serialNumber)));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void MissingActivationCode_IsRefused(string? activationCode)
        {
            Assert.False(new KeyGenServices(_publicKey, _privateKey, MetaData).CheckUserValidation(activationCode));
        }
    }
}
