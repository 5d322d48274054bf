/*
 * Shows an element only when the bound list of notification view models has at least one item
 * whose action-type entries include one with a non-empty Actions list. Null items, entries and
 * lists are skipped, and a value that is not such a list gives Collapsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Windows;
using System.Linq;

namespace ZalroVan.UI.Converters {
	internal class NotificationInfoToVisibilityConverter : IValueConverter {

		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture) {
			var listNotificationsInfo = value as IList<NotificationServiceInfoViewModel>;
			if (listNotificationsInfo == null)
				return Visibility.Collapsed;

			return listNotificationsInfo.Any(x => x != null && x.NotificationActionTypesInfo != null &&
				x.NotificationActionTypesInfo.Any(y => y != null && y.Actions != null && y.Actions.Count > 0))
				? Visibility.Visible
				: Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	}
}
