/*
 * Holds one route waypoint for JSON exchange through Newtonsoft.Json. It carries a position, a
 * name, drift, magnetic variation, deviation limits, speed, turn rate and a great-circle flag.
 * Every property is nullable and binds to the JSON key of the same name.
 */
namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	public class NavBoxPortalServiceRouteWaypoint
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceRouteWaypoint class
        /// </summary>
        public NavBoxPortalServiceRouteWaypoint()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceRouteWaypoint class
        /// </summary>
        public NavBoxPortalServiceRouteWaypoint(double? driftDirection = default(double?), double? driftSpeed = default(double?), bool? greatCircle = default(bool?), double? latitude = default(double?), double? longitude = default(double?), double? magneticVariation = default(double?), string name = default(string), double? portDeviation = default(double?), double? speedThroughWater = default(double?), double? starboardDeviation = default(double?), double? turnRate = default(double?))
        {
            // All eleven values are stored unchanged, with no unit conversion and no range check.
            DriftDirection = driftDirection;
            DriftSpeed = driftSpeed;
            GreatCircle = greatCircle;
            Latitude = latitude;
            Longitude = longitude;
            MagneticVariation = magneticVariation;
            Name = name;
            PortDeviation = portDeviation;
            SpeedThroughWater = speedThroughWater;
            StarboardDeviation = starboardDeviation;
            TurnRate = turnRate;
        }
        
        /// <summary>
        /// DriftDirection and DriftSpeed are separate values, so either can be null alone.
        /// </summary>
        [JsonProperty(PropertyName = "DriftDirection")]
        public double? DriftDirection { get; set; }

        [JsonProperty(PropertyName = "DriftSpeed")]
        public double? DriftSpeed { get; set; }

        /// <summary>
        /// GreatCircle is a bool?, so a missing key gives null, which is distinct from false.
        /// </summary>
        [JsonProperty(PropertyName = "GreatCircle")]
        public bool? GreatCircle { get; set; }

        /// <summary>
        /// Latitude and Longitude are not range-checked, so a latitude of 91.0 is stored as given.
        /// </summary>
        [JsonProperty(PropertyName = "Latitude")]
        public double? Latitude { get; set; }

        [JsonProperty(PropertyName = "Longitude")]
        public double? Longitude { get; set; }

        /// <summary>
        /// MagneticVariation is a plain double, and its sign convention is not fixed by this class.
        /// </summary>
        [JsonProperty(PropertyName = "MagneticVariation")]
        public double? MagneticVariation { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// PortDeviation and StarboardDeviation are independent doubles, and nothing requires them
        /// to be equal or non-negative.
        /// </summary>
        [JsonProperty(PropertyName = "PortDeviation")]
        public double? PortDeviation { get; set; }

        [JsonProperty(PropertyName = "SpeedThroughWater")]
        public double? SpeedThroughWater { get; set; }

        [JsonProperty(PropertyName = "StarboardDeviation")]
        public double? StarboardDeviation { get; set; }

        /// <summary>
        /// TurnRate is stored unchanged, and zero or negative values are accepted.
        /// </summary>
        [JsonProperty(PropertyName = "TurnRate")]
        public double? TurnRate { get; set; }

	}
}
