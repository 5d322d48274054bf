/*
 * Orders names by splitting each into a text prefix, the first run of digits, and the rest, then
 * comparing prefix, number and suffix in that order. This gives natural ordering: "A9" sorts
 * before "A10" because the prefixes are equal and 9 < 10, where a plain string comparison would
 * put "A10" first.
 */
using System.Collections.Generic;

namespace ZalroVan.Auxiliary
{
    internal class PaperPublicationNamesComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return CompareStatic(x, y);
        }
        public static int CompareStatic(string x, string y)
        {
            string sx;
            int nx;
            string ex;
            GetPaperChartNameParts(x, out sx, out nx, out ex);
            string sy;
            int ny;
            string ey;
            GetPaperChartNameParts(y, out sy, out ny, out ey);

            // Ordinal comparison, so prefixes are compared case-sensitively by character code.
            int cs = string.CompareOrdinal(sx, sy);
            if (cs != 0)
            {
                return cs;
            }

            if (nx < ny)
            {
                return -1;
            }

            if (ny < nx)
            {
                return 1;
            }

            return string.CompareOrdinal(ex, ey);
        }
        /// <summary>
        /// Splits names.
        /// </summary>
        /// <param name="name">Name to split. Must not be null.</param>
        /// <param name="prefix">Prefix extracted from <paramref name="name"/>.</param>
        /// <param name="number">Number extracted from <paramref name="name"/></param>
        /// <param name="suffix">Suffix extracted from <paramref name="name"/></param>
        public static void GetPaperChartNameParts(string name, out string prefix, out int number, out string suffix)
        {
            // d0 ends at the first digit, or at name.Length when the name has no digit.
            int d0 = 0;
            for(; d0 < name.Length; d0++)
            {
                if(char.IsDigit(name[d0]))
                {
                    break;
                }
            }

            // d1 scans the digit run after the first digit. With no digits, d1 is past the end, so
            // the suffix becomes empty. For "ENC12b", d0 = 3 and d1 = 5, giving prefix "ENC",
            // number 12 and suffix "b".
            int d1 = d0 + 1;
            for(; d1 < name.Length; d1++)
            {
                if(!char.IsDigit(name[d1]))
                {
                    break;
                }
            }

            prefix = 0 < d0 ? name.Substring(0, d0) : string.Empty;
            if (d0 < name.Length)
            {
                // If the digit run does not parse, for example because it is too long for an int,
                // TryParse leaves number at 0.
                int.TryParse(name.Substring(d0, d1 - d0), out number);
            }
            else
            {
                number = 0;
            }

            suffix = d1 < name.Length ? name.Substring(d1, name.Length - d1) : string.Empty;
        }
    }
}
