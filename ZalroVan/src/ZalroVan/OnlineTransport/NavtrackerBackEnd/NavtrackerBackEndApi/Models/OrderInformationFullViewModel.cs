namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// An order with its purchase order number, routes, ordered products, delivery address and
    /// the fields changed during approval.
    /// </summary>
    public class OrderInformationFullViewModel : OrderInformationShortViewModel
    {
        /// <summary>Initializes a new instance of the OrderInformationFullViewModel class.</summary>
        public OrderInformationFullViewModel() { }

        [JsonProperty(PropertyName = "po")]
        public string Po { get; set; }

        [JsonProperty(PropertyName = "routes")]
        public IList<RouteInOrderViewModel> Routes { get; set; }

        /// <summary>
        /// The products of the order by group and type.
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public IList<GroupInfoViewModel> Items { get; set; }

        /// <summary>
        /// The same products with their licensing period, quantity and history of changes, read
        /// from their attributes in Items (the server and the NavBox send only Items).
        /// </summary>
        [JsonIgnore]
        public IList<GroupInOrderViewModel> GroupsInOrder => _groupsInOrder ?? (_groupsInOrder = Items?.Select(g => new GroupInOrderViewModel(g)).ToList());

        private IList<GroupInOrderViewModel> _groupsInOrder;

        [JsonProperty(PropertyName = "deliveryInformation")]
        public DeliveryInformationViewModel DeliveryInformation { get; set; }

        [JsonProperty(PropertyName = "fieldsChanges")]
        public OrderFieldsChangesViewModel FieldsChanges { get; set; }
    }
}
