using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// A three-state switch to a visibility: only false collapses; true and null (some of the
    /// parts switched on) show.
    /// </summary>
    internal class BooleanExtToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && !(bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }
}
