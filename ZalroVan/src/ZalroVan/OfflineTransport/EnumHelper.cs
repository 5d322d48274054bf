using System;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// Class for find and translate enumerations for services on Navbox side to enumerations on NavTracker side
    /// </summary>
    /// <typeparam name="T">Type of enumeration in NavTracker</typeparam>
    internal class EnumHelper<T> where T : struct, IConvertible
    {
        /// <summary>
        /// Parse the passed value as the name of an enumeration member and return that member
        /// </summary>
        /// <param name="value">the name of the enumeration member</param>
        /// <returns>enumeration member with this name, or the default value if none matches</returns>
        public static T GetEnumFromString(string value)
        {
            // The generic constraint cannot require an enum, so this is checked at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            var enumValue = new T();

            if (!String.IsNullOrEmpty(value))
            {
                // TryParse is case-sensitive, and on failure enumValue goes back to default(T). A
                // numeric string parses even when no member has that value.
                Enum.TryParse(value, out enumValue);
            }

            return enumValue;
        }
    }
}
