/*
 * Combines several HighlightBrush binding values into one solid brush. Highlighting applies only
 * while every HighlightBrush asks for it, and white is the fallback.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ZalroVan.UI.Converters
{
    internal class MultiHighlightBrushToBrushConverter : IMultiValueConverter
    {
        #region IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            Color? color = null;
            if (values != null)
                foreach (var valueObj in values)
                    if (valueObj is HighlightBrush)
                    {
                        var br = (HighlightBrush)valueObj;

                        // A single HighlightBrush with the flag off clears any colour found so far
                        // and ends the loop, so [{true, Red}, {false}] gives white.
                        if (br.IsNeedHighlight == false)
                        {
                            color = null;
                            break;
                        }

                        // Among wanted highlights the last non-null colour wins, so [{true, Red},
                        // {true, Blue}] gives blue.
                        if (br.Color != null)
                            color = br.Color.Value;
                    }

            return new SolidColorBrush(color ?? Colors.White);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
