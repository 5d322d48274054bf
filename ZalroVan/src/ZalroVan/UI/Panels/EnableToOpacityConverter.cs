/*
 * Turns a bool enabled flag into an opacity for WPF bindings: true gives 1.0 and false fades to
 * 0.65.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZalroVan.UI.Panels
{
	public class EnableToOpacityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null or non-bool input yields integer 0, which fully hides the element.
			if(!(value is bool))
				return 0;

			// Fade opacity of control if not enabled.
			return (bool)value ? 1.0 : 0.65;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
