/*
 * Formats a bound DateTime for display in dd-MMM-yyyy style patterns. Comma-separated flags in the
 * converter parameter choose the pattern. For "ShowUTC", the user's local-time setting in the
 * current configuration decides whether the time is shown as UTC or as local time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Converters
{
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var date = value as DateTime?;
            var parameters = (parameter is string) ? ((string)parameter).Split(',') : new string[0];
            // DateTime.MinValue counts as a missing date. The flags are checked in a fixed order,
            // so DateOnly wins over DateOnlyDig and Full_UTC. Each flag must match exactly,
            // including case.
            if (date.HasValue && date.Value != DateTime.MinValue)
            {
                // System date format: dd-MMM-yyyy HH:mm
                if (parameters.Contains("DateOnly"))
                    return date.Value.ToString("dd-MMM-yyyy").ToUpper();
                if (parameters.Contains("DateOnlyDig"))
                    return date.Value.ToString("dd-MM-yyyy");
                if (parameters.Contains("Full_UTC"))
                    return date.Value.ToString("dd-MMM-yyyy HH:mm:ss").ToUpper() + " UTC";
                
                var res = date.Value.ToString("dd-MMM-yyyy HH:mm").ToUpper();
                if (parameters.Contains("ShowUTC"))
                {
                    // With local time off, the value gets a UTC suffix unchanged. With it on,
                    // ToLocalTime shifts the value and it is marked LT; ToLocalTime treats a value
                    // of unspecified kind as UTC.
                    if (!CurrentConfiguration.Instance.SettingsToolsState.IsUseLocalTime) 
                        res = String.Format("{0} UTC", res);
                    else
                        res = String.Format("{0} LT", date.Value.ToLocalTime().ToString("dd-MMM-yyyy HH:mm").ToUpper());
                }
                    
                return res;
            }

            return parameters.Contains("EmptyIfNull") ? string.Empty : "<unknown>";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
