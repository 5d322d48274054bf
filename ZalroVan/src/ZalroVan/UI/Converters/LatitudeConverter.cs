using System;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Shows a latitude as the coordinate controls do: "45° 30.1234' N", or "45° 30' 07.4\" N"
    /// with the extended coordinates format. No value gives an empty string; the layers call it
    /// with null target type and culture.
    /// </summary>
    internal class LatitudeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Format(value as double?, true);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Rounds first at the shown precision, so 59.99999' becomes the next whole degree and
        /// never "60.0000'".
        /// </summary>
        internal static string Format(double? value, bool isLatitude)
        {
            if (!value.HasValue)
                return string.Empty;

            var hemisphere = isLatitude ? (value.Value < 0 ? "S" : "N") : (value.Value < 0 ? "W" : "E");
            var degreesFormat = isLatitude ? "00" : "000";
            var magnitude = Math.Abs(value.Value);

            if (CurrentConfiguration.Instance.SettingsToolsState.IsExtendedCoordinatesFormat)
            {
                var tenthsOfSeconds = Math.Round(magnitude * 36000);
                var degrees = Math.Floor(tenthsOfSeconds / 36000);
                var minutes = Math.Floor((tenthsOfSeconds - degrees * 36000) / 600);
                var seconds = (tenthsOfSeconds - degrees * 36000 - minutes * 600) / 10;
                return string.Format("{0:" + degreesFormat + "}° {1:00}' {2:00.0}\" {3}", degrees, minutes, seconds, hemisphere);
            }

            var totalMinutes = Math.Round(magnitude * 60, 4);
            var wholeDegrees = Math.Floor(totalMinutes / 60);
            return string.Format("{0:" + degreesFormat + "}° {1:00.0000}' {2}", wholeDegrees, totalMinutes - wholeDegrees * 60, hemisphere);
        }
    }
}
