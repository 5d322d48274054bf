/*
 * Shows a distance given in meters, in nautical miles by default. Below an optional threshold
 * taken from the converter parameter, it is shown in meters instead. The parameter has the form
 * "value|unit", and GetThresholdInMeters converts that value to meters through
 * _unitHelperDictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    internal class DistanceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed double is formatted; an int or null gives an empty string.
            if (value is double)
            {
                var valueInMeters = (double)value;
                var thresholdInMeters = GetThresholdInMeters(parameter);
                // Without a usable threshold, every distance is shown in NM. With "0.5|NM" the
                // threshold is 926 m, so 500 gives "500.0 m" and 2000 gives "1.1 NM" (2000 / 1852
                // ≈ 1.08).
                if ((thresholdInMeters == null) || !(valueInMeters < thresholdInMeters.Value))
                    return string.Format("{0:0.0} NM", valueInMeters / _metersInNM);
                return string.Format("{0:0.0} m", valueInMeters);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static readonly double _metersInNM = 1852.0;

        private double? GetThresholdInMeters(object parameter)
        {
            try
            {
                double? convertedValue = null;
                string[] thresholdParameters = null;
                var thresholdString = parameter as string;
                if (!string.IsNullOrEmpty(thresholdString))
                    thresholdParameters = thresholdString.Split('|');

                if (thresholdParameters != null && thresholdParameters.Length == 2)
                {
                    // The number is parsed with the current culture. Text it cannot read throws
                    // and is caught below, which leaves no threshold.
                    var thresholdValue = System.Convert.ToDouble(thresholdParameters[0]);
                    var sourceUnits = thresholdParameters[1];
                    // Unit keys are case-sensitive, and only "NM" and "m" are known; any other
                    // unit also leaves no threshold.
                    if (!string.IsNullOrEmpty(sourceUnits) && _unitHelperDictionary.ContainsKey(sourceUnits))
                        convertedValue = _unitHelperDictionary[sourceUnits].Invoke(thresholdValue);
                }

                return convertedValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static readonly Dictionary<string, Func<double, double>> _unitHelperDictionary = new Dictionary<string, Func<double, double>>
        {
            {"NM", (value) => value*_metersInNM},
            {"m", (value) => value},
        };
    }
}
