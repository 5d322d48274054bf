/*
 * Turns a product-in-order view model into a background brush coloured by how its change history
 * classifies the item. Added and excluded items take their colours from the shared configuration
 * colour table, and everything else is white.
 */
#region

using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using ZalroVan.Configurations;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

#endregion

namespace ZalroVan.UI.Converters
{
    internal class ProductInOrderHistoryOfChangeToBrushConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color? color = null;

            var prodInOrder = value as ProductInOrderViewModel;
            var histOfChange = prodInOrder != null ? prodInOrder.HistoryOfChange : null;

            // A value of another type, a null history or an empty change list keeps the colour
            // null and so produces white.
            if (histOfChange != null && histOfChange.Changes.Count > 0)
            {
                var changeType = histOfChange.GetItemChangingType();

                // Change types other than added or excluded leave the colour unset, which also
                // ends in white.
                if (changeType == ItemChangingTypeEnum.Added)
                    color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AdditionalProduct);
                else if (changeType == ItemChangingTypeEnum.Excluded)
                    color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ExcludedProduct);
            }

            return new SolidColorBrush(color ?? Colors.White);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
