namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// What to order for a vessel: the products by group, the routes they are for and the
    /// operational area; with OrderId, the order that this one modifies.
    /// </summary>
    public class OrderingInformation
    {
        /// <summary>Initializes a new instance of the OrderingInformation class.</summary>
        public OrderingInformation() { }

        /// <summary>Initializes a new instance of the OrderingInformation class.</summary>
        public OrderingInformation(IList<GroupInfoViewModel> groups = default(IList<GroupInfoViewModel>), IList<int?> routeIds = default(IList<int?>), string qcOpArea = default(string))
        {
            Groups = groups;
            RouteIds = routeIds;
            QcOpArea = qcOpArea;
        }

        [JsonProperty(PropertyName = "groups")]
        public IList<GroupInfoViewModel> Groups { get; set; }

        [JsonProperty(PropertyName = "routeIds")]
        public IList<int?> RouteIds { get; set; }

        [JsonProperty(PropertyName = "qcOpArea")]
        public string QcOpArea { get; set; }

        [JsonProperty(PropertyName = "orderId")]
        public int? OrderId { get; set; }
    }
}
