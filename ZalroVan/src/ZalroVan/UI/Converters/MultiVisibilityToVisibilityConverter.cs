using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Combines visibilities: parameter "and", in any case, shows only when every value is
    /// Visible; anything else, null included, shows when any value is Visible. Hidden values
    /// give Collapsed.
    /// </summary>
    internal class MultiVisibilityToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 1)
                return Visibility.Collapsed;

            var visibles = values.Select(o => o is Visibility && (Visibility)o == Visibility.Visible);
            var isVisible = parameter != null && string.Compare((string)parameter, "and", StringComparison.OrdinalIgnoreCase) == 0
                ? visibles.All(v => v)
                : visibles.Any(v => v);

            return isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
