/*
 * Turns a bool into a SolidColorBrush picked from a parameter of two colour strings split on '|',
 * the first for false and the second for true; a non-bool value counts as false, and a parameter
 * that is empty or does not yield exactly two colours gives white.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Linq;

namespace ZalroVan.UI.Converters {

	internal class BoolToBrushConverter : IValueConverter {

		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture) {

			bool boolVal = value != null && value is bool ? (bool)value : false;

			Color?[] parameterVal = null;

			var strParameter = parameter as string;
			if (!string.IsNullOrEmpty(strParameter))
				parameterVal = strParameter.Split('|').Select(s => ColorConverter.ConvertFromString(s) as Color?).ToArray();

			if (parameterVal == null || parameterVal.Length != 2 || parameterVal.Any(c => !c.HasValue))
				return new SolidColorBrush(Colors.White);

			// With "Red|Green", false gives a red brush and true a green one.
			if (!boolVal)
				return new SolidColorBrush(parameterVal[0].Value);
			else
				return new SolidColorBrush(parameterVal[1].Value);
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	}
}
