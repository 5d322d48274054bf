using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The latest notifications view model.
    /// </summary>
    public class LatestNotificationsViewModel
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="LatestNotificationsViewModel" /> class.
        /// </summary>
        public LatestNotificationsViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LatestNotificationsViewModel" /> class.
        /// </summary>
        public LatestNotificationsViewModel(DateTime? timestamp = default(DateTime?), IList<NotificationServiceInfoViewModel> notifications = default(IList<NotificationServiceInfoViewModel>))
        {
            // Both values are stored as given; null means the field was absent.
            Timestamp = timestamp;
            Notifications = notifications;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the Timestamp.
        /// </summary>
        /// <value> The Timestamp. </value>
        [JsonProperty(PropertyName = "timestamp")]
        public DateTime? Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the Notifications.
        /// </summary>
        /// <value> The Notifications. </value>
        [JsonProperty(PropertyName = "notifications")]
        public IList<NotificationServiceInfoViewModel> Notifications { get; set; }

        #endregion
    }
}
