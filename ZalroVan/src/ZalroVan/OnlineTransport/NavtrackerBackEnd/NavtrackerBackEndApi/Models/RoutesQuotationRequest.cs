namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation for the products of stored routes.
    /// </summary>
    public class RoutesQuotationRequest
    {
        /// <summary>Initializes a new instance of the RoutesQuotationRequest class.</summary>
        public RoutesQuotationRequest() { }

        /// <summary>Initializes a new instance of the RoutesQuotationRequest class.</summary>
        public RoutesQuotationRequest(IList<int?> routeIds = default(IList<int?>))
        {
            RouteIds = routeIds;
        }

        [JsonProperty(PropertyName = "routeIds")]
        public IList<int?> RouteIds { get; set; }
    }
}
