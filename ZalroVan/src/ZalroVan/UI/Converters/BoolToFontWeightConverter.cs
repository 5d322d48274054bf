/*
 * Maps a bool binding value to one of two font weights named in the converter parameter, written
 * as "falseWeight|trueWeight". Non-bool values count as false.
 */
#region

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#endregion

namespace ZalroVan.UI.Converters
{
    internal class BoolToFontWeightConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = ((value != null) && (value is bool)) ? (bool) value : false;

            string[] weights = null;
            var paramAsString = parameter as string;
            if (!string.IsNullOrEmpty(paramAsString))
                weights = paramAsString.Split('|');

            // A missing parameter, or a split that is not exactly two parts, gives normal weight.
            if ((weights == null) || (weights.Length != 2))
                return FontWeights.Normal;

            // The WPF font weight converter parses the names, so "Normal|Bold" gives Bold for
            // true.
            var converter = new FontWeightConverter();

            if (flag == false)
                return converter.ConvertFromString(weights[0]);
            return converter.ConvertFromString(weights[1]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
