using System;
using System.Linq;
using Xunit;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.Users
{
    [Collection(OnlineCollection.Name)]
    public class NotificationTests
    {
        /// <summary>
        /// As NotificationManager does: the user's settings (read at login) name the services, the
        /// first update asks from DateTime.MinValue and gets the actions grouped by service and
        /// type, the acknowledgement sends back each service and type with the ids of its
        /// unacknowledged actions, and the next update from the returned timestamp brings nothing old.
        /// </summary>
        [Fact]
        public void NotificationsArriveGroupedByServiceAndTypeAndAreAcknowledged()
        {
            var transport = OnlineSession.SignedIn();
            var settings = transport.GetUserNotificationSettings();

            var latest = transport.GetLatestNotifications(DateTime.MinValue, settings);

            var news = Assert.Single(latest.Notifications, s => s.ServiceId == (int)NotificationServiceEnum.TelrovelNotifications);
            Assert.False(string.IsNullOrEmpty(news.Name));
            var newsType = Assert.Single(news.NotificationActionTypesInfo);
            Assert.Equal((int)NotificationTypeEnum.News, newsType.ActionTypeId);
            Assert.All(newsType.Actions, a => Assert.IsType<NewsItemFullInfo>(a.Info));
            var orders = Assert.Single(latest.Notifications, s => s.ServiceId == (int)NotificationServiceEnum.Orders);
            var pending = Assert.Single(orders.NotificationActionTypesInfo, t => t.ActionTypeId == (int)NotificationTypeEnum.PendingApproval);
            Assert.All(pending.Actions, a => Assert.Equal((a.ServiceId, a.ActionTypeId), (orders.ServiceId, pending.ActionTypeId)));
            Assert.Contains(pending.Actions, a => a.Info is OrderEventFullInfo order && order.OrderId == 1 && order.VesselName == "Northwind Crest");

            var acknowledgement = latest.Notifications.Select(s => new NotificationServiceInfoViewModel
            {
                ServiceId = s.ServiceId,
                NotificationActionTypesInfo = s.NotificationActionTypesInfo.Select(t => new NotificationActionTypeInfoViewModel
                {
                    ActionTypeId = t.ActionTypeId,
                    Actions = t.Actions.Where(a => !a.IsAcknowledged).Select(a => new ActionFullInfoViewModel(a.Id)).ToList()
                }).ToList()
            }).ToList();
            Assert.True(transport.AcknowledgeNotifications(acknowledgement));

            var ids = latest.Notifications.SelectMany(s => s.NotificationActionTypesInfo).SelectMany(t => t.Actions).Select(a => a.Id).ToList();
            var again = transport.GetLatestNotifications(DateTime.MinValue, settings).Notifications.SelectMany(s => s.NotificationActionTypesInfo).SelectMany(t => t.Actions);
            Assert.All(again.Where(a => ids.Contains(a.Id)), a => Assert.True(a.IsAcknowledged));
            var newer = transport.GetLatestNotifications(latest.Timestamp.Value, settings).Notifications.SelectMany(s => s.NotificationActionTypesInfo).SelectMany(t => t.Actions);
            Assert.DoesNotContain(newer, a => ids.Contains(a.Id));
        }
    }
}
