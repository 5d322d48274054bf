/*
 * Maps a troubleshooting item type to a brush: Info gives white, Warning orange and Error red,
 * while a null value or any other type gives transparent.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using static ZalroVan.BL.ServiceMode.NavBoxTroubleshootingModel;

namespace ZalroVan.UI.Converters {
    internal class NavBoxTroubleshootingItemTypeToBrushConverter : IValueConverter {

        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture) {
            // Null is handled first because unboxing null in the enum cast below would throw.
            if (value == null)
                return new SolidColorBrush(Colors.Transparent);

            // Each call creates a new brush; none is cached.
            switch ((InfoItemType)value) {
                case InfoItemType.Info:
                    return new SolidColorBrush(Colors.White);
                case InfoItemType.Warning:
                    return new SolidColorBrush(Colors.Orange);
                case InfoItemType.Error:
                    return new SolidColorBrush(Colors.Red);
                default:
                    return new SolidColorBrush(Colors.Transparent);
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
