/*
 * Orders chart names by splitting each into the text before its first digit, that first run of
 * digits and the remainder, then comparing prefixes ordinally, numbers numerically and remainders
 * ordinally. So "A9" sorts before "A10", which plain ordinal string comparison would reverse.
 */
using System.Collections.Generic;

namespace ZalroVan.Auxiliary
{
    class PaperChartNamesComparer : IComparer<string>
    {
        
        #region IComparer<string> Members

        public int Compare(string x, string y)
        {
            return CompareStatic(x, y);
        }

        public static int CompareStatic(string x, string y)
        {

            int xNumber;
            string xPrefix;
            string xSuffix;
            GetPaperChartNameParts(x, out xPrefix, out xNumber, out xSuffix);

            int yNumber;
            string yPrefix;
            string ySuffix;
            GetPaperChartNameParts(y, out yPrefix, out yNumber, out ySuffix);

            int prefixCompareResult = string.CompareOrdinal(xPrefix, yPrefix);
            if (prefixCompareResult !=0)
            {
                return prefixCompareResult;
            }

            // Numbers compare by value, so leading zeros are ignored: "A007" and "A7" tie here and
            // fall through to the suffix.
            if (xNumber<yNumber)
            {
                return -1;
            }

            if (yNumber<xNumber)
            {
                return 1;
            }

            return string.CompareOrdinal(xSuffix, ySuffix);
        }

        // Splits the name into: prefix - everything before the first digit,
        // number - the first run of digits, suffix - anything after it

        // Sets out parameters to the found parts
        public static void GetPaperChartNameParts(string name, out string prefix, out int number, out string suffix)
        {
            // E.g. "DE12b" gives prefix "DE", number 12, suffix "b".
            int firstDigitsIndex = 0;
            for (; firstDigitsIndex < name.Length; firstDigitsIndex++)
            {
                if (char.IsDigit(name[firstDigitsIndex]))
                {
                    break;
                }
            }

            // With no digit, firstDigitsIndex equals Length, so this starts past the end and the
            // suffix below stays empty.
            int lastDigitsIndex = firstDigitsIndex + 1;
            for (; lastDigitsIndex < name.Length; lastDigitsIndex++)
            {
                if (!char.IsDigit(name[lastDigitsIndex]))
                {
                    break;
                }
            }

            prefix = 0 < firstDigitsIndex ? name.Substring(0, firstDigitsIndex) : string.Empty; 
            if (firstDigitsIndex < name.Length)
            {
                // A digit run too large for int fails TryParse and leaves number at 0.
                int.TryParse(name.Substring(firstDigitsIndex, lastDigitsIndex - firstDigitsIndex), out number);
            }
            else
            {
                // Names without digits, including the empty string, get number 0 and so sort among
                // themselves by prefix alone.
                number = 0;
            }

            suffix = lastDigitsIndex < name.Length ? name.Substring(lastDigitsIndex, name.Length - lastDigitsIndex) : string.Empty;
        }

        #endregion

    }
}
