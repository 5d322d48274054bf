namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// An order with its purchase order number, routes, ordered products and delivery.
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
        /// The ordered products by group and type; each product carries its amount, period and
        /// quantity in its attributes.
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public IList<GroupInfoViewModel> Items { get; set; }

        [JsonProperty(PropertyName = "deliveryInformation")]
        public DeliveryInformationViewModel DeliveryInformation { get; set; }

        [JsonProperty(PropertyName = "fieldsChanges")]
        public OrderFieldsChangesViewModel FieldsChanges { get; set; }

        /// <summary>
        /// Items wrapped with their order data. Built on first read and cached; null while Items
        /// is null.
        /// </summary>
        public List<GroupInOrderViewModel> GroupsInOrder
        {
            get { return _groupsInOrder ?? (_groupsInOrder = Items?.Select(group => new GroupInOrderViewModel(group)).ToList()); }
        }

        private List<GroupInOrderViewModel> _groupsInOrder;
    }
}
