/*
 * Picks an icon for a bound list of notifications from the smallest ActionTypeId among action
 * types that still have unacknowledged actions. If that id is defined in NotificationTypeEnum, its
 * big icon path is read from NotificationConfigurationInfo and loaded into a static cache.
 * Otherwise, or when the value is not such a list, null is returned.
 */
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZalroVan.UI.Converters {
	internal class NotificationsInfoToIconImageConverter : IValueConverter {
		/// <summary>
		/// Shared by every instance and keyed by type id; null bitmaps are stored as well, so an id
		/// with no icon path is not looked up again.
		/// </summary>
		private static Dictionary<int, BitmapImage> _bitmapDictionary = new Dictionary<int, BitmapImage>();

		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture) {
			if (value == null)
				return null;
			var listNotificationsInfo = value as IList<NotificationServiceInfoViewModel>;
			if (listNotificationsInfo == null)
				return null;

			// Stays int.MaxValue when no action type qualifies, and is then checked by
			// Enum.IsDefined like any other id.
			int minNotificationActionTypeId = int.MaxValue;

			foreach (var itemNotificationInfo in listNotificationsInfo) {
				if (itemNotificationInfo == null || itemNotificationInfo.NotificationActionTypesInfo == null)
					continue;
				foreach (var itemNotificationActionTypeInfo in itemNotificationInfo.NotificationActionTypesInfo) {
					if (itemNotificationActionTypeInfo == null)
						continue;
					// Skipped when every action is acknowledged, which includes an empty Actions
					// list; a null Actions list still takes part.
					if (itemNotificationActionTypeInfo.Actions != null && 
						itemNotificationActionTypeInfo.Actions.All(a => a.IsAcknowledged))
						continue;
					// A null ActionTypeId compares as false here, so GetValueOrDefault only
					// unwraps a real id.
					if (itemNotificationActionTypeInfo.ActionTypeId < minNotificationActionTypeId)
						minNotificationActionTypeId = itemNotificationActionTypeInfo.ActionTypeId.GetValueOrDefault();
				}
			}
			if (Enum.IsDefined(typeof(NotificationTypeEnum), minNotificationActionTypeId)) {
				BitmapImage bitmap;
				if (!_bitmapDictionary.TryGetValue(minNotificationActionTypeId, out bitmap)) {
					string iconPath = NotificationConfigurationInfo.NotificationTypesIconsDictionary != null &&
						NotificationConfigurationInfo.NotificationTypesIconsDictionary.ContainsKey(minNotificationActionTypeId) ?
						NotificationConfigurationInfo.NotificationTypesIconsDictionary[minNotificationActionTypeId].BigIconPath : null;
					bitmap = !string.IsNullOrEmpty(iconPath) ? new BitmapImage(new Uri(iconPath)) : null;
					_bitmapDictionary[minNotificationActionTypeId] = bitmap;
				}
				return bitmap;
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	}
}
