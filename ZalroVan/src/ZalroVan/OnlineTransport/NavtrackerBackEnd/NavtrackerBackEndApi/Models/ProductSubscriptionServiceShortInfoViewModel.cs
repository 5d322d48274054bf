namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// A product subscription service available to a vessel.
    /// </summary>
    public class ProductSubscriptionServiceShortInfoViewModel
    {
        /// <summary>Initializes a new instance of the ProductSubscriptionServiceShortInfoViewModel class.</summary>
        public ProductSubscriptionServiceShortInfoViewModel() { }

        /// <summary>Initializes a new instance of the ProductSubscriptionServiceShortInfoViewModel class.</summary>
        public ProductSubscriptionServiceShortInfoViewModel(int? id = default(int?), string name = default(string), string additionalInfo = default(string))
        {
            Id = id;
            Name = name;
            AdditionalInfo = additionalInfo;
        }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "additionalInfo")]
        public string AdditionalInfo { get; set; }
    }
}
