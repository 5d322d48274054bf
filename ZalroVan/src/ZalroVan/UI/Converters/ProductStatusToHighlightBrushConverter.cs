/*
 * Turns a product status into a HighlightBrush request rather than a brush, suited to being one
 * input of MultiHighlightBrushToBrushConverter. Additional products and products excluded from the
 * order get their configured colours.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.Configurations;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.UI.Converters
{
    internal class ProductStatusToHighlightBrushConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var statusEx = value != null ? value as ProductStatusEx : null;

            // The default result asks for no highlight, which MultiHighlightBrushToBrushConverter
            // turns into white.
            var result = new HighlightBrush();

            if (statusEx != null)
                if (statusEx.IsAdditional)
                    result = new HighlightBrush(true,
                        CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AdditionalProduct));
                else
                    if (statusEx.ProductStatus == ProductForOrderViewModel.ProductStatus.ExcludedFromOrder)
                        result = new HighlightBrush(true,
                            CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ExcludedProduct));

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
