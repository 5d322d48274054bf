using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Turns a scale factor into a ScaleTransform of that factor on both axes (ComplexCheckBox's
    /// image scale).
    /// </summary>
    internal class ScaleToTransformConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var scale = value is double ? (double)value : 1.0;
            return new ScaleTransform(scale, scale);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var transform = value as ScaleTransform;
            return transform != null ? transform.ScaleX : 1.0;
        }
    }
}
