/*
 * Gives the opposite visibility to ModeToVisibilityConverter for a non-empty parameter. With the
 * same ';'-separated names, it is Visible when the mode equals any plain name or differs from any
 * '!'-prefixed one, and Collapsed otherwise. Without a parameter only modes other than Online and
 * Offline, such as LowBandwidth, are Visible, and a null value is Collapsed.
 */
using ZalroVan.Configurations;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZalroVan.UI.Converters {
	internal class ModeToVisibilityInvertConverter : IValueConverter {
		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture) {
			if (value == null)
				return Visibility.Collapsed;
			var strParameter = parameter as string;
			if (!string.IsNullOrWhiteSpace(strParameter)) {
				var mode = (ApplicationWorkingMode)value;
				var subParameters = strParameter.Split(';');
				foreach (var subParameterOriginal in subParameters) {
					var subParameter = subParameterOriginal.Trim(' ');
					bool inverse = (subParameter[0] == '!');
					if (inverse)
						subParameter = subParameter.TrimStart('!');

					bool result = mode == ModeFromString(subParameter);
					// Example: with "Online;LowBandwidth", Visible is returned at the first match,
					// so only Offline reaches the final Collapsed.
					if (inverse ^ result)
						return Visibility.Visible;
				}
				return Visibility.Collapsed;
			} else {
				// This is not the inverse of the other converter's default, which shows only
				// Online: here both Online and Offline collapse.
				switch ((ApplicationWorkingMode)value) {
					case ApplicationWorkingMode.Online:
						return Visibility.Collapsed;
					case ApplicationWorkingMode.Offline:
						return Visibility.Collapsed;
					default:
						return Visibility.Visible;
				}
			}
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}


		/// <summary>
		/// Same lookup as in ModeToVisibilityConverter: names are case-insensitive, and unknown
		/// text throws.
		/// </summary>
		private static ApplicationWorkingMode ModeFromString(string mode) {
			if (string.Compare(mode, "Online", StringComparison.InvariantCultureIgnoreCase) == 0)
				return ApplicationWorkingMode.Online;
			else if (string.Compare(mode, "LowBandwidth", StringComparison.InvariantCultureIgnoreCase) == 0)
				return ApplicationWorkingMode.LowBandwidth;
			else if (string.Compare(mode, "Offline", StringComparison.InvariantCultureIgnoreCase) == 0)
				return ApplicationWorkingMode.Offline;
			else
				throw new Exception(string.Format("Invalid mode string {0}", mode));
		}
	}
}
