namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Products along routes within a corridor, in the given product groups.
    /// </summary>
    public class ProductsForRoutesRequest
    {
        /// <summary>Initializes a new instance of the ProductsForRoutesRequest class.</summary>
        public ProductsForRoutesRequest() { }

        /// <summary>Initializes a new instance of the ProductsForRoutesRequest class.</summary>
        public ProductsForRoutesRequest(IList<int?> routeIds = default(IList<int?>), double? corridorWidth = default(double?), IList<GroupInfoViewModel> groupsInfo = default(IList<GroupInfoViewModel>))
        {
            RouteIds = routeIds;
            CorridorWidth = corridorWidth;
            GroupsInfo = groupsInfo;
        }

        [JsonProperty(PropertyName = "routeIds")]
        public IList<int?> RouteIds { get; set; }

        [JsonProperty(PropertyName = "corridorWidth")]
        public double? CorridorWidth { get; set; }

        [JsonProperty(PropertyName = "groupsInfo")]
        public IList<GroupInfoViewModel> GroupsInfo { get; set; }
    }
}
