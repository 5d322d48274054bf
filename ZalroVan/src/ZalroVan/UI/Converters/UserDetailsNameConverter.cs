#region

using System;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

#endregion

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// A user's name as shown: the full name, or the e-mail address when the user has none.
    /// </summary>
    internal class UserDetailsNameConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var user = value as UserBaseViewModel;
            if (user == null) return string.Empty;

            return string.IsNullOrWhiteSpace(user.FullName) ? user.EMail : user.FullName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
