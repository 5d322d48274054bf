using System;
using System.Collections.Generic;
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
        private const int Master = 3, Crest = 103;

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
            Assert.All(latest.Notifications, s => Assert.All(s.NotificationActionTypesInfo, t =>
                Assert.All(t.Actions, a => Assert.Equal((a.ServiceId, a.ActionTypeId), (s.ServiceId, t.ActionTypeId)))));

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

        /// <summary>
        /// An order that the master sends for approval right after the admin's update (most often in
        /// the same second) comes with the admin's next update, from that update's timestamp; once
        /// the admin rejects it, the next update brings the action back cancelled, which
        /// NotificationManager's merge takes off the list.
        /// </summary>
        [Fact]
        public void AnOrderSentForApprovalArrivesAndComesBackCancelledOnceRejected()
        {
            var transport = OnlineSession.SignedIn();
            var settings = transport.GetUserNotificationSettings();
            var read = transport.GetLatestNotifications(DateTime.MinValue, settings).Timestamp.Value;

            var orderId = 0;
            OnlineSession.AsUser(Master, master =>
            {
                var status = master.RegisterOrder(Crest, new OrderingInformation(new List<GroupInfoViewModel>
                {
                    new GroupInfoViewModel(null, "ENC", new List<TypeInfoViewModel>
                        { new TypeInfoViewModel(null, "ENC", new List<ProductInformationViewModel> { new ProductInformationViewModel("GB40001A", null) }) })
                }));
                Assert.Equal(LicensesOrderingStatusEnum.SentForConfirmation, status.LicensesOrderingStatus);
                orderId = status.OrderId.Value;
            });

            var update = transport.GetLatestNotifications(read, settings);
            var pending = Assert.Single(Actions(update), a => a.Info is OrderEventFullInfo order && order.OrderId == orderId);
            Assert.Equal(((int)NotificationTypeEnum.PendingApproval, false), (pending.ActionTypeId.Value, pending.IsCanceled));
            Assert.Equal("Northwind Crest", ((OrderEventFullInfo)pending.Info).VesselName);

            Assert.True(transport.RejectOrder(Crest, orderId, out _));

            var settled = Assert.Single(Actions(transport.GetLatestNotifications(update.Timestamp.Value, settings)), a => a.Id == pending.Id);
            Assert.True(settled.IsCanceled);
        }

        private static IEnumerable<ActionFullInfoViewModel> Actions(LatestNotificationsViewModel latest) =>
            latest.Notifications.SelectMany(s => s.NotificationActionTypesInfo).SelectMany(t => t.Actions);
    }
}
