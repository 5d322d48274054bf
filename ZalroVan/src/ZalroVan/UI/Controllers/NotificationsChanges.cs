/*
 * Holds one batch of changes to the notification list: added, removed and changed items plus two
 * flags. Values are set once through the constructor and exposed read-only.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Collections.Generic;

namespace ZalroVan.UI.Controllers
{
    /// <summary>
    /// Экземпляр этого класса фиксирует изменения над списком оповещений.
    /// </summary>
    internal class NotificationsChanges
    {
        /// <summary>
        /// The lists are stored as the given references, and both flags default to false when
        /// omitted.
        /// </summary>
        public NotificationsChanges(List<NotificationServiceInfoViewModel> addedInfo,
            List <NotificationServiceInfoViewModel> removedInfo,
            List<NotificationServiceInfoViewModel> changedInfo,
            bool hasAddedPopUpItems = false,
            bool hasModifiedItems = false)
        {
            AddedInfo = addedInfo;
            RemovedInfo = removedInfo;
            ChangedInfo = changedInfo;
            HasAddedPopUpItems = hasAddedPopUpItems;
            HasModifiedItems = hasModifiedItems;
        }

        public List<NotificationServiceInfoViewModel> AddedInfo { get; }
        public List<NotificationServiceInfoViewModel> RemovedInfo { get; }
        public List<NotificationServiceInfoViewModel> ChangedInfo { get; }
        public bool HasAddedPopUpItems { get; }

        public bool HasModifiedItems { get; }
    }
}
