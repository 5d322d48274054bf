/*
 * Shows an element only for chosen paper portfolio item statuses. The pipe-separated converter
 * parameter lists the status names, such as "Active|Ordered". The result is Visible when the bound
 * status appears in that list. Otherwise it is Collapsed, which also covers a value that is not
 * the status enum and an empty or blank parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.UI.Converters
{
    internal class PaperProductStatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            const Visibility cannotShow = Visibility.Collapsed;

            if (!(value is EditedPaperPortfolioItemStatusEnum))
                // Error no product found or unsupported type
                return cannotShow;

            var statusList = parameter as string;
            if (string.IsNullOrWhiteSpace(statusList))
                return cannotShow;

            // Each entry is compared with the status name, ignoring case but without trimming, so
            // " Active" with a leading space does not match. The first match returns Visible.
            // Status values other than the four handled cases never match.
            foreach (var subValue in statusList.Split('|'))
            {
                switch ((EditedPaperPortfolioItemStatusEnum)value)
                {
                    case EditedPaperPortfolioItemStatusEnum.Active:
                        if (string.Compare(subValue, "Active", StringComparison.InvariantCultureIgnoreCase) == 0)
                            return Visibility.Visible;
                        break;
                    case EditedPaperPortfolioItemStatusEnum.Passive:
                        if (string.Compare(subValue, "Passive", StringComparison.InvariantCultureIgnoreCase) == 0)
                            return Visibility.Visible;
                        break;
                    case EditedPaperPortfolioItemStatusEnum.Ordered:
                        if (string.Compare(subValue, "Ordered", StringComparison.InvariantCultureIgnoreCase) == 0)
                            return Visibility.Visible;
                        break;
                    case EditedPaperPortfolioItemStatusEnum.Shipped:
                        if (string.Compare(subValue, "Shipped", StringComparison.InvariantCultureIgnoreCase) == 0)
                            return Visibility.Visible;
                        break;
                }
            }

            return cannotShow;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
