namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Linq;

    /// <summary>
    /// One named subscription period of a vessel.
    /// </summary>
    public class VesselSubscriptionItem
    {
        /// <summary>Initializes a new instance of the VesselSubscriptionItem class.</summary>
        public VesselSubscriptionItem() { }
        /// <summary>Initializes a new instance of the VesselSubscriptionItem class.</summary>
        public VesselSubscriptionItem(string name = default(string), System.DateTime? fromProperty = default(System.DateTime?), System.DateTime? to = default(System.DateTime?))
        {
            Name = name;
            // The property is named FromProperty because "from" is a C# keyword. The JSON key is
            // still "from".
            FromProperty = fromProperty;
            // A null To may mean the period has no end. Nothing here checks that From comes before
            // To.
            To = to;
        }

        /// <summary>Gets or sets the Name.</summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the FromProperty.</summary>
        [JsonProperty(PropertyName = "from")]
        public System.DateTime? FromProperty { get; set; }

        /// <summary>Gets or sets the To.</summary>
        [JsonProperty(PropertyName = "to")]
        public System.DateTime? To { get; set; }
    }
}
