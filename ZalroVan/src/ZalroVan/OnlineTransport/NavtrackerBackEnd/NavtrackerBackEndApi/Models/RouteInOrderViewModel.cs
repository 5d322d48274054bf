namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// A route of an order with the product categories it was ordered for.
    /// </summary>
    public class RouteInOrderViewModel : RouteFullInfoViewModel
    {
        /// <summary>Initializes a new instance of the RouteInOrderViewModel class.</summary>
        public RouteInOrderViewModel() { }

        /// <summary>Initializes a new instance of the RouteInOrderViewModel class.</summary>
        public RouteInOrderViewModel(int? id = default(int?), string name = default(string), double? length = default(double?), DateTime? createdOn = default(DateTime?), DateTime? updatedOn = default(DateTime?), IList<WaypointViewModel> waypoints = default(IList<WaypointViewModel>), IList<GroupInfoViewModel> productCategories = default(IList<GroupInfoViewModel>))
            : base(id, name, length, createdOn, updatedOn, waypoints)
        {
            ProductCategories = productCategories;
        }

        [JsonProperty(PropertyName = "productCategories")]
        public IList<GroupInfoViewModel> ProductCategories { get; set; }
    }
}
