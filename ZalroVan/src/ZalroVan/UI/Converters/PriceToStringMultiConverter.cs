/*
 * Formats the first double and the first string among the bound values as price and currency, e.g.
 * 12.5 and "EUR" give "12.50 EUR" with a point separator; fewer than two values, no double or an
 * empty code gives "N/A".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace ZalroVan.UI.Converters {
	internal class PriceToStringMultiConverter : IMultiValueConverter {

		public object Convert(object[] values, Type targetType,
			object parameter, CultureInfo culture) {
			double? price = null;
			string currencyCode = null;
			if (values.Length >= 2) {
				price = (double?)values.FirstOrDefault(x => x is double?);
				currencyCode = (string)values.FirstOrDefault(x => x is string);
			}
			// string.Format uses the thread's current culture, not the culture argument.
			if (price.HasValue && !string.IsNullOrEmpty(currencyCode))
				return string.Format("{0:0.00} {1}", price, currencyCode);
			else
				return "N/A";
		}

		public object[] ConvertBack(object value, Type[] targetTypes,
			object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	}
}
