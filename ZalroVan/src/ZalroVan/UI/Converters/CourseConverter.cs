using System;
using System.Globalization;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Shows a course in whole degrees, e.g. 45.6 gives "046°"; no value gives an empty string.
    /// The layers call it with null target type and culture.
    /// </summary>
    internal class CourseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var course = value as double?;
            return course.HasValue ? string.Format("{0:000}°", course.Value) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
