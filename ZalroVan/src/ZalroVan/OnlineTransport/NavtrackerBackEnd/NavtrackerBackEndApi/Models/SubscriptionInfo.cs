namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// One subscription of a user. Both the id and the type id are given together with a display
    /// name.
    /// </summary>
    public class SubscriptionInfo
    {
        /// <summary>Initializes a new instance of the SubscriptionInfo class.</summary>
        public SubscriptionInfo() { }
        /// <summary>Initializes a new instance of the SubscriptionInfo class.</summary>
        public SubscriptionInfo(int? subscriptionId = default(int?), string subscriptionName = default(string), int? subscriptionTypeId = default(int?), string subscriptionTypeName = default(string))
        {
            // Each id and its name are kept independently, so either one may be null while the
            // other is set.
            SubscriptionId = subscriptionId;
            SubscriptionName = subscriptionName;
            SubscriptionTypeId = subscriptionTypeId;
            SubscriptionTypeName = subscriptionTypeName;
        }

        /// <summary>Gets or sets the SubscriptionId.</summary>
        [JsonProperty(PropertyName = "subscriptionId")]
        public int? SubscriptionId { get; set; }

        /// <summary>Gets or sets the SubscriptionName.</summary>
        [JsonProperty(PropertyName = "subscriptionName")]
        public string SubscriptionName { get; set; }

        /// <summary>Gets or sets the SubscriptionTypeId.</summary>
        [JsonProperty(PropertyName = "subscriptionTypeId")]
        public int? SubscriptionTypeId { get; set; }

        /// <summary>Gets or sets the SubscriptionTypeName.</summary>
        [JsonProperty(PropertyName = "subscriptionTypeName")]
        public string SubscriptionTypeName { get; set; }
    }
}
