/*
 * Binding converter that looks up an integer key, given as the converter parameter, in a bound
 * int-to-object dictionary and shows the found value as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Extracts items from a dictionary with the specified key.
    /// </summary>
    public class PeekFromDictionaryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dict = value as IDictionary<int, object>;
            if (dict != null && parameter is int)
            {
                var index = (int)parameter;
                if (dict.ContainsKey(index))
                {
                    return dict[index].ToString();
                }
            }

            // A value that is not such a dictionary, a non-int parameter or a missing key all show
            // as an empty string.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
