/*
 * Holds one passage plan, made up of its ID, its name, its creation, departure and arrival times
 * and one nested NavBoxPortalServiceRoute. Newtonsoft.Json binds each property to the identically
 * spelled key, and the route deserializes as a nested object.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServicePassagePlanInfo
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePassagePlanInfo class
        /// </summary>
        public NavBoxPortalServicePassagePlanInfo()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePassagePlanInfo class
        /// </summary>
        public NavBoxPortalServicePassagePlanInfo(DateTime? arrivalTime = default(DateTime?), DateTime? creationDate = default(DateTime?), DateTime? departureTime = default(DateTime?), int? id = default(int?), string name = default(string), NavBoxPortalServiceRoute route = default(NavBoxPortalServiceRoute))
        {
            // No check is made that DepartureTime comes before ArrivalTime.
            ArrivalTime = arrivalTime;
            CreationDate = creationDate;
            DepartureTime = departureTime;
            Id = id;
            Name = name;
            Route = route;
        }
        
        [JsonProperty(PropertyName = "ArrivalTime")]
        public DateTime? ArrivalTime { get; set; }

        [JsonProperty(PropertyName = "CreationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "DepartureTime")]
        public DateTime? DepartureTime { get; set; }

        /// <summary>
        /// This key is spelled "Id", unlike the "ID" used by NavBoxPortalServiceRoute, and
        /// serialization writes this exact casing.
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Route is null when the JSON has no "Route" key. Otherwise it is a full route, including
        /// its waypoints.
        /// </summary>
        [JsonProperty(PropertyName = "Route")]
        public NavBoxPortalServiceRoute Route { get; set; }

	}
}
