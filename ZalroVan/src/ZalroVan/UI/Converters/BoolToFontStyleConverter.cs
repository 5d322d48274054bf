/*
 * Maps a bool binding value to one of two font styles named in the converter parameter, which is
 * written as "falseStyle|trueStyle".
 */
#region

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace ZalroVan.UI.Converters
{
    internal class BoolToFontStyleConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-bool values count as false.
            bool flag = ((value != null) && (value is bool)) ? (bool) value : false;

            string[] styles = null;
            var paramAsString = parameter as string;
            if (!string.IsNullOrEmpty(paramAsString))
                styles = paramAsString.Split('|');

            // A missing parameter, or one that does not split into exactly two parts (such as
            // "A|B|C"), falls back to normal style.
            if ((styles == null) || (styles.Length != 2))
                return FontStyles.Normal;

            var converter = new FontStyleConverter();

            // With parameter "Normal|Italic", false yields Normal and true yields Italic.
            if (flag == false)
                return converter.ConvertFromString(styles[0]);
            return converter.ConvertFromString(styles[1]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
