/*
 * Picks a status icon for a route's licensing state: OK, cancel or a yellow question mark. The
 * icons are loaded from the application's Assets/Images resources.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.UI.Converters
{
    internal class RouteLicensingStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value must unbox to RouteLicensingStateEnum, or the cast throws. Null and
            // any other enum value give no image.
            if (value != null)
                switch ((RouteLicensingStateEnum)value)
                {
                    case RouteLicensingStateEnum.AllCellsLicensed:
                        return LoadBitmapFromResource("IconOk.png");

                    case RouteLicensingStateEnum.HasUnlicensedCells:
                        return LoadBitmapFromResource("IconCancel.png");

                    case RouteLicensingStateEnum.HasExpiringCells:
                        return LoadBitmapFromResource("IconQuestionYellow.png");
                }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        
        private static BitmapImage LoadBitmapFromResource(string name)
        {
            // The pack URI points into the application assembly, and each call creates a new
            // BitmapImage.
            return new BitmapImage(new Uri(string.Format("pack://application:,,,/Assets/Images/{0}", name)));
        }
    }
}
