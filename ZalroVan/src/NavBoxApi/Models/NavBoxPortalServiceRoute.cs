/*
 * Represents one route as JSON through Newtonsoft.Json. It holds creation and update metadata and
 * a list of NavBoxPortalServiceRouteWaypoint objects, each of which deserializes from the nested
 * array. Properties bind to identically spelled keys. This type also appears inside
 * NavBoxPortalServiceOrder and NavBoxPortalServicePassagePlanInfo.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;
	using System.Collections.Generic;

	public class NavBoxPortalServiceRoute
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceRoute class
        /// </summary>
        public NavBoxPortalServiceRoute()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceRoute class
        /// </summary>
        public NavBoxPortalServiceRoute(string createdBy = default(string), DateTime? createdOn = default(DateTime?), string description = default(string), int? id = default(int?), string name = default(string), DateTime? updatedOn = default(DateTime?), IList<NavBoxPortalServiceRouteWaypoint> waypoints = default(IList<NavBoxPortalServiceRouteWaypoint>))
        {
            CreatedBy = createdBy;
            // No check is made that UpdatedOn is not earlier than CreatedOn.
            CreatedOn = createdOn;
            Description = description;
            ID = id;
            Name = name;
            UpdatedOn = updatedOn;
            // The waypoint list reference is stored as given, not copied, and a null argument
            // leaves Waypoints null.
            Waypoints = waypoints;
        }
        
        [JsonProperty(PropertyName = "CreatedBy")]
        public string CreatedBy { get; set; }

        [JsonProperty(PropertyName = "CreatedOn")]
        public DateTime? CreatedOn { get; set; }

        [JsonProperty(PropertyName = "Description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Newtonsoft.Json fills this list in the order of the JSON array, so the waypoint sequence
        /// follows the array order.
        /// </summary>
        [JsonProperty(PropertyName = "Waypoints")]
        public IList<NavBoxPortalServiceRouteWaypoint> Waypoints { get; set; }

	}
}
