namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// A route with its waypoints.
    /// </summary>
    public class RouteFullInfoViewModel : RouteMetaInfoViewModel
    {
        /// <summary>Initializes a new instance of the RouteFullInfoViewModel class.</summary>
        public RouteFullInfoViewModel() { }

        /// <summary>Initializes a new instance of the RouteFullInfoViewModel class.</summary>
        public RouteFullInfoViewModel(int? id = default(int?), string name = default(string), double? length = default(double?), DateTime? createdOn = default(DateTime?), DateTime? updatedOn = default(DateTime?), IList<WaypointViewModel> waypoints = default(IList<WaypointViewModel>))
            : base(id, name, length, createdOn, updatedOn)
        {
            Waypoints = waypoints;
        }

        [JsonProperty(PropertyName = "waypoints")]
        public IList<WaypointViewModel> Waypoints { get; set; }
    }
}
