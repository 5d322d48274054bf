using System;
using System.Globalization;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Shows a speed in knots with one decimal, e.g. 12.25 gives "12.3 kn"; no value gives an
    /// empty string. The layers call it with null target type and culture.
    /// </summary>
    internal class SpeedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var speed = value as double?;
            return speed.HasValue ? string.Format("{0:0.0} kn", speed.Value) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
