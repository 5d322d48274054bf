namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Products inside polygons (WKT), in the given product groups.
    /// </summary>
    public class ProductsForRectanglesRequest
    {
        /// <summary>Initializes a new instance of the ProductsForRectanglesRequest class.</summary>
        public ProductsForRectanglesRequest() { }

        /// <summary>Initializes a new instance of the ProductsForRectanglesRequest class.</summary>
        public ProductsForRectanglesRequest(IList<string> polygons = default(IList<string>), IList<GroupInfoViewModel> groupsInfo = default(IList<GroupInfoViewModel>))
        {
            Polygons = polygons;
            GroupsInfo = groupsInfo;
        }

        [JsonProperty(PropertyName = "polygons")]
        public IList<string> Polygons { get; set; }

        [JsonProperty(PropertyName = "groupsInfo")]
        public IList<GroupInfoViewModel> GroupsInfo { get; set; }
    }
}
