using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// The user's notification settings (services and action types that the user follows) and the
    /// names of the services and types, loaded after sign-in.
    /// </summary>
    internal class NotificationConfigurationInfo
    {
        private const string IconsPath = "pack://application:,,,/NavTracker;component/Assets/Images/Notifications/";

        /// <summary>
        /// Icons of the notification types, by type id.
        /// </summary>
        public static readonly IDictionary<int, NotificationTypeIcons> NotificationTypesIconsDictionary = new Dictionary<int, NotificationTypeIcons>
        {
            [(int)NotificationTypeEnum.News] = new NotificationTypeIcons(IconsPath + "NewsSmall.png", IconsPath + "NewsBig.png"),
            [(int)NotificationTypeEnum.PendingApproval] = new NotificationTypeIcons(IconsPath + "PendingApprovalSmall.png", IconsPath + "PendingApprovalBig.png")
        };

        public IList<NotificationServiceInfoViewModel> UserNotificationSettings { get; set; }

        public NotificationServicesAdditionalInfoViewModel NotificationServicesAdditionalInfo { get; set; }

        internal class NotificationTypeIcons
        {
            public NotificationTypeIcons(string smallIconPath, string bigIconPath)
            {
                SmallIconPath = smallIconPath;
                BigIconPath = bigIconPath;
            }

            public string SmallIconPath { get; }

            public string BigIconPath { get; }
        }
    }
}
