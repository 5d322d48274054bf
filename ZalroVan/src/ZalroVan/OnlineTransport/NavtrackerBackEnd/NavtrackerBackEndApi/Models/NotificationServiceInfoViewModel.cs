namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// One notification service with its action types; also the filter and the acknowledgement
    /// sent back to the server.
    /// </summary>
    public class NotificationServiceInfoViewModel
    {
        /// <summary>Initializes a new instance of the NotificationServiceInfoViewModel class.</summary>
        public NotificationServiceInfoViewModel() { }

        /// <summary>Initializes a new instance of the NotificationServiceInfoViewModel class.</summary>
        public NotificationServiceInfoViewModel(int? serviceId = default(int?), string name = default(string), IList<NotificationActionTypeInfoViewModel> notificationActionTypesInfo = default(IList<NotificationActionTypeInfoViewModel>))
        {
            ServiceId = serviceId;
            Name = name;
            NotificationActionTypesInfo = notificationActionTypesInfo;
        }

        [JsonProperty(PropertyName = "serviceId")]
        public int? ServiceId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "notificationActionTypesInfo")]
        public IList<NotificationActionTypeInfoViewModel> NotificationActionTypesInfo { get; set; }
    }
}
