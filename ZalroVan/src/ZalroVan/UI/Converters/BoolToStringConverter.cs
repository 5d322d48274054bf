/*
 * Picks one of two texts from a "falseText|trueText" converter parameter according to a bool
 * binding value, treating non-bool values as false.
 */
#region

using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

#endregion

namespace ZalroVan.UI.Converters
{
    internal class BoolToStringConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = ((value != null) && (value is bool)) ? (bool) value : false;

            string[] values = null;
            var paramAsString = parameter as string;
            if (!string.IsNullOrEmpty(paramAsString))
                values = paramAsString.Split('|');

            // The result is empty unless the parameter splits into exactly two non-empty parts, so
            // "|Yes" and "No|Yes|Maybe" both give an empty string.
            if ((values == null) || (values.Length != 2) || values.Any(string.IsNullOrEmpty)) return string.Empty;

            // With "No|Yes", false returns "No" and true returns "Yes".
            if (flag == false)
                return values[0];
            return values[1];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
