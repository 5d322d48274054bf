/*
 * Converts between a geography type value and a bool. The value is compared with the enum member
 * whose integer value is given as a string converter parameter.
 */
#region

using System;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.UI.Models.UserObjects;

#endregion

namespace ZalroVan.UI.Converters
{
    internal class UserObjectGeographyTypeToBoolConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null || value == null) return false;
            // A parameter that is not a string holding an integer makes the cast or int.Parse
            // throw.
            var typeInt = int.Parse((string) parameter);
            
            var geographyType = (UserObjectGeography.GeographyType)value;

            return Enum.IsDefined(typeof (UserObjectGeography.GeographyType), typeInt) && typeInt == (int)geographyType;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null || value == null) return false;
            var typeInt = int.Parse((string)parameter);

            var boolObj = (bool)value;

            // True with a defined number returns that member, while false or an undefined number
            // returns the enum value cast from 127.
            return (UserObjectGeography.GeographyType)(Enum.IsDefined(typeof (UserObjectGeography.GeographyType), typeInt) & boolObj
                ? typeInt
                : 127);
        }

        #endregion
    }
}
