/*
 * Turns a transport status into a solid brush for WPF bindings; the binding runs one way only, and
 * each call builds a fresh brush from the chosen colour.
 */
#region

using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using static ZalroVan.OfflineTransport.TransportStatusInfo;

#endregion

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Colours a transport status: Normal light grey, Warning orange, Error red, anything else
    /// transparent.
    /// </summary>
    internal class TransportStatusTypeToBrushConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-StatusTypes value throws on this cast.
            var state = (StatusTypes)value;
            // Transparent is the fallback kept for any StatusTypes value the switch does not name.
            var color = Colors.Transparent;

            switch (state)
            {
                case StatusTypes.Normal:
                    color = Colors.LightGray;
                    break;
                case StatusTypes.Warning:
                    color = Colors.Orange;
                    break;
                case StatusTypes.Error:
                    color = Colors.Red;
                    break;
            }
            // A new brush is created on every call instead of a shared instance.
            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no mapping from a brush back to a status, so a binding that writes back
            // throws here.
            throw new NotImplementedException();
        }

        #endregion
    }
}
