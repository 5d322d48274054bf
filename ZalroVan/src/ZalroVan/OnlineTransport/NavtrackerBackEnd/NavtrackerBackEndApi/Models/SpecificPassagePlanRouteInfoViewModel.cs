namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Pairs a passage plan id with the full route details for that plan.
    /// </summary>
    public class SpecificPassagePlanRouteInfoViewModel
    {
        /// <summary>Initializes a new instance of the SpecificPassagePlanRouteInfoViewModel class.</summary>
        public SpecificPassagePlanRouteInfoViewModel() { }
        /// <summary>Initializes a new instance of the SpecificPassagePlanRouteInfoViewModel class.</summary>
        public SpecificPassagePlanRouteInfoViewModel(int? passagePlanId = default(int?), RouteFullInfoViewModel route = default(RouteFullInfoViewModel))
        {
            // Both fields are optional. Route may be null even when PassagePlanId is set.
            PassagePlanId = passagePlanId;
            Route = route;
        }

        /// <summary>Gets or sets the PassagePlanId.</summary>
        [JsonProperty(PropertyName = "passagePlanId")]
        public int? PassagePlanId { get; set; }

        /// <summary>Gets or sets the Route.</summary>
        [JsonProperty(PropertyName = "route")]
        public RouteFullInfoViewModel Route { get; set; }
    }
}
