namespace NavBoxApi.Models
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// A waypoint of the route that Dorvino simulates; the names are those of the NavBox's Dorvino contract.
    /// </summary>
    public partial class DorvinoDataContractWaypoint
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractWaypoint class.
        /// </summary>
        public DorvinoDataContractWaypoint() { }

        [JsonProperty(PropertyName = "great_circle")]
        public bool? GreatCircle { get; set; }

        [JsonProperty(PropertyName = "lat")]
        public double? Lat { get; set; }

        [JsonProperty(PropertyName = "lon")]
        public double? Lon { get; set; }

        [JsonProperty(PropertyName = "rpm")]
        public double? Rpm { get; set; }

        [JsonProperty(PropertyName = "sog")]
        public double? Sog { get; set; }

        [JsonProperty(PropertyName = "time")]
        public DateTime? Time { get; set; }
    }
}
