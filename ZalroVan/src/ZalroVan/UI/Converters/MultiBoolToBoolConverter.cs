/*
 * Combines bound bools into one result: a parameter of "and" in any case gives a logical AND, and
 * anything else, null included, gives OR. A DependencyProperty.UnsetValue entry counts as false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Linq;

namespace ZalroVan.UI.Converters {
	internal class MultiBoolToBoolConverter : IMultiValueConverter {

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// An empty array gives false even for "and", where Aggregate would start and end at
			// true.
			if (values == null || values.Length < 1)
				return false;

			//Поиск parameter
			return parameter != null && string.Compare((string)parameter, "and",
				StringComparison.OrdinalIgnoreCase) == 0 ? values.Aggregate(true,
				(current, o) => current & ((DependencyProperty.UnsetValue != o) && (bool)o)) : values.Aggregate(false,
				(current, o) => current | ((DependencyProperty.UnsetValue != o) && (bool)o));
		}

		public object[] ConvertBack(object value, Type[] targetTypes,
			object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	}
}
