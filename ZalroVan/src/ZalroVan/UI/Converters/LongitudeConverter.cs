using System;
using System.Globalization;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Shows a longitude as LatitudeConverter shows a latitude, with three degree digits and E or
    /// W: "012° 30.1234' E".
    /// </summary>
    internal class LongitudeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return LatitudeConverter.Format(value as double?, false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
