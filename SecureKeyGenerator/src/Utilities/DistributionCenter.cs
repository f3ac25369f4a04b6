/*
 * Packs a key into a ciphertext and unpacks it again. DistributeTexts places the inserted text by
 * one of four methods, then adds the method number before an 'A' and the inserted length after a
 * 'Z'. DecodeDistributedText reads that header and suffix and uses the length to cut the two texts
 * apart.
 */
using System;
using System.Text;

namespace SecureKeyGenerator.Utilities
{
    /// <summary>
    /// The integer values 0 to 3 are written into the header, so reordering members changes how
    /// existing codes decode.
    /// </summary>
    internal enum DistributionMethod
    {
        JoinAtStart,
        JoinAtMiddle,
        JoinAtEnd,
        JoinInPlacesWhereTheirIndexIsEven
    }

    internal class DistributionCenter
    {
        #region PRIVATE
        private string ConcatenateStringsByMarker(string string1, string string2, char marker)
        {
            return string1 + marker + string2;
        }

        /// <summary>
        /// Splits a string by a specified marker, treating everything before the marker as a single entity.
        /// </summary>
        /// <param name="text">The text to be split.</param>
        /// <param name="marker">The specified marker.</param>
        /// <returns>Two strings: everything after the marker and everything before it.</returns>
        internal Tuple<string, string> SplitStringsByMarker(string text, char marker)
        {
            string firstPart = string.Empty;
            string restOfTheString;

            // For "2Axyz" with marker 'A', firstPart becomes "2" and the remainder is "xyz".
            foreach (char letter in text)
            {
                if (letter == marker)
                {
                    break;
                }

                firstPart += letter;
            }

            // If the marker is absent, firstPart is the whole text and this Substring throws
            // ArgumentOutOfRangeException.
            restOfTheString = text.Substring(firstPart.Length + 1);

            return Tuple.Create(restOfTheString, firstPart);
        }

        private Tuple<string, string> SplitKeyLengthFromEncryptedUserIdentity(string entryText)
        {
            // The text is reversed so the split happens at the last 'Z', because the payload can
            // itself contain 'Z'. For example, "…abcZ88" reverses to "88Zcba…", splits into "88"
            // and "cba…", and both pieces are reversed back.
            string reversedText = ReverseString(entryText);
            (string v, string encryptedTextKeyLength) = SplitStringsByMarker(reversedText, Constants.SignOfKeyLength);
            (string encryptedText, string reversedEncryptedTextKeyLength) = (ReverseString(v), ReverseString(encryptedTextKeyLength));
            return Tuple.Create(encryptedText, reversedEncryptedTextKeyLength);
        }

        private string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        #endregion
        internal string DistributeTexts(string text, string additionalText, DistributionMethod distributionFormat)
        {
            string joinedString = string.Empty;
            switch (distributionFormat)
            {
                case DistributionMethod.JoinAtStart:
                    joinedString = additionalText + text;
                    break;
                case DistributionMethod.JoinAtMiddle:
                    // Integer division: for text "abcde" and inserted "XY" the result is
                    // "abXYcde".
                    int middleIndex = text.Length / 2;
                    joinedString = text.Substring(0, middleIndex) + additionalText + text.Substring(middleIndex, text.Length - middleIndex);
                    break;
                case DistributionMethod.JoinAtEnd:
                    joinedString = text + additionalText;
                    break;
                case DistributionMethod.JoinInPlacesWhereTheirIndexIsEven:
                    string strToAlternate1 = text;
                    string strToAlternate2 = additionalText;

                    StringBuilder shuffledString = new StringBuilder();
                    int shortestLength = 0;
                    int indexToAlternate = 0;

                    // Alternates starting with the inserted text and appends the rest of whichever
                    // string is longer. For text "abc" and inserted "XY" this gives "XaYbc".
                    while (shortestLength < strToAlternate1.Length || indexToAlternate < strToAlternate2.Length)
                    {
                        if (indexToAlternate < strToAlternate2.Length)
                        {
                            shuffledString.Append(strToAlternate2[indexToAlternate++]);
                        }

                        if (shortestLength < strToAlternate1.Length)
                        {
                            shuffledString.Append(strToAlternate1[shortestLength++]);
                        }
                    }
                    joinedString = shuffledString.ToString();
                    break;
            }

            var encodedHeaderText = ConcatenateStringsByMarker(((int)distributionFormat).ToString(), joinedString, Constants.SignOfDistributeMethodIndex);
            // For method 1, joined "abXYcde" and an inserted length of 2, the result is
            // "1AabXYcdeZ2".
            joinedString = ConcatenateStringsByMarker(encodedHeaderText, additionalText.Length.ToString(), Constants.SignOfKeyLength);
            return joinedString;
        }

        internal Tuple<string, string> DecodeDistributedText(string entryText)
        {
            var (mainText, methodCode) = SplitStringsByMarker(entryText, Constants.SignOfDistributeMethodIndex);
            // The header is split at the first 'A', so the method digits never clash with an 'A'
            // later in the payload. A non-numeric header throws here.
            int methodOfDistribution = Convert.ToInt32(methodCode);
            (string modifiedString, string encryptedTextKeyLength) = SplitKeyLengthFromEncryptedUserIdentity(mainText);
            int keyLength = Convert.ToInt32(encryptedTextKeyLength);
            DistributionMethod distributionMethod = (DistributionMethod)methodOfDistribution;
            int index = keyLength;
            // lastIndex is the length of the main text alone, which gives the split points used
            // during encoding.
            int lastIndex = modifiedString.Length - keyLength;
            string text = string.Empty;
            string key = string.Empty;
            var result = Tuple.Create(text, key);
            switch (distributionMethod)
            {
                case DistributionMethod.JoinAtStart:
                    text = modifiedString.Substring(index, modifiedString.Length - index);
                    key = modifiedString.Substring(0, index);
                    result = Tuple.Create(text, key);
                    break;
                case DistributionMethod.JoinAtMiddle:
                    // Halving the main-text length gives the same split point as encoding. For
                    // "abXYcde" with key length 2 this gives 5/2 = 2, so "ab", "XY" and "cde".
                    int middleIndex = lastIndex / 2;
                    string part1 = modifiedString.Substring(0, middleIndex);
                    key = modifiedString.Substring(middleIndex, index);
                    string part2 = modifiedString.Substring(middleIndex + index, modifiedString.Length - middleIndex - index);
                    result = Tuple.Create(part1 + part2, key);
                    break;
                case DistributionMethod.JoinAtEnd:
                    text = modifiedString.Substring(0, lastIndex);
                    key = modifiedString.Substring(lastIndex, index);
                    result = Tuple.Create(text, key);
                    break;
                case DistributionMethod.JoinInPlacesWhereTheirIndexIsEven:
                    string str = modifiedString;
                    int lastIndex2 = lastIndex;
                    int index2 = index;
                    // For "XaYbc" with key length 2, position 0 yields X and position 1 yields a,
                    // then Y and b. After that only text remains, so position 4 yields c, which
                    // restores "abc" and "XY".
                    for (int i = 0; i < Math.Max(modifiedString.Length, index); i++)
                    {
                        bool keyCharTaken = false;
                        if (index2 > 0)
                        {
                            index2--;
                            key += str[i].ToString();
                            keyCharTaken = true;
                        }

                        if (lastIndex2 > 0)
                        {
                            if (keyCharTaken)
                            {
                                i++;
                            }
                            lastIndex2--;
                            text += str[i].ToString();
                        }
                    }
                    result = Tuple.Create(text, key);
                    break;
            }
            return result;
        }
    }
}
