/*
 * Turns the bound map mode into a checked state for one option: the binding's ConverterParameter
 * names a mode, and the result is true only when it equals that mode's token by case-sensitive
 * ordinal comparison. Conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Panels
{
	public class MapModeToCheckedConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if(!(parameter is string))
				return false;

			// A null value throws on this unboxing cast, and enum values not listed here fall
			// through to false.
			switch((MapModeType)value)
			{
			case MapModeType.Aerial:				return string.CompareOrdinal((string)parameter, "aerial") == 0;
			case MapModeType.AerialWithLabels:		return string.CompareOrdinal((string)parameter, "aerialWithLabels") == 0;
			case MapModeType.Political:				return string.CompareOrdinal((string)parameter, "political") == 0;
			case MapModeType.Nautical:				return string.CompareOrdinal((string)parameter, "nautical") == 0;
			// This mode matches the token "simplified", not its enum name.
			case MapModeType.LocalSimplified:		return string.CompareOrdinal((string)parameter, "simplified") == 0;
			default:
				break;
			}

			return false;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
