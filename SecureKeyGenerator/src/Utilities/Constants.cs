/*
 * Marker characters that separate the fields inside serial numbers and activation codes, plus a
 * key string.
 */
namespace SecureKeyGenerator.Utilities
{
    internal class Constants
    {
        internal const char SignOfDistributeMethodIndex = 'A';
        internal const char SignOfExtraDataString = 'N';
        internal const char SignOfKeyLength = 'Z';

        internal const string DefaultKey = "ABCDEFGHIJKMNLOP";
    }
}
