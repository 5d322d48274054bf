namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// One waypoint of a route, holding its position, speed limits, drift, deviation, turn data and
    /// timing.
    /// </summary>
    public class WaypointViewModel
    {
        /// <summary>Initializes a new instance of the WaypointViewModel class.</summary>
        public WaypointViewModel() { }
        /// <summary>Initializes a new instance of the WaypointViewModel class.</summary>
        public WaypointViewModel(int? id = default(int?), int? revision = default(int?), string name = default(string), string passageType = default(string), string pilot = default(string), string cospEosp = default(string), double? latitude = default(double?), double? longitude = default(double?), bool? greatCircle = default(bool?), double? plannedSpeed = default(double?), double? speedMax = default(double?), double? speedMin = default(double?), double? speedThroughWater = default(double?), double? driftSpeed = default(double?), double? driftDirection = default(double?), double? magneticVariation = default(double?), double? starboardDeviation = default(double?), double? portDeviation = default(double?), double? turnRate = default(double?), double? turnRadius = default(double?), string stayTime = default(string), string arrivalAtWaypoint = default(string), double? distanceToNextWaypoint = default(double?))
        {
            // Every value is optional, so a waypoint may arrive with only some fields set. Readers
            // must check each nullable before use.
            Id = id;
            Revision = revision;
            Name = name;
            PassageType = passageType;
            Pilot = pilot;
            CospEosp = cospEosp;
            // Latitude and longitude are plain doubles with no range check. Invalid coordinates
            // pass through unchanged.
            Latitude = latitude;
            Longitude = longitude;
            // GreatCircle is a nullable bool. A null value leaves the leg type undecided, so
            // readers must choose a default themselves.
            GreatCircle = greatCircle;
            PlannedSpeed = plannedSpeed;
            // SpeedMax and SpeedMin are not compared here, so a minimum above the maximum is
            // accepted.
            SpeedMax = speedMax;
            SpeedMin = speedMin;
            SpeedThroughWater = speedThroughWater;
            DriftSpeed = driftSpeed;
            // The direction values are stored as received. They are not normalized to any angle
            // range.
            DriftDirection = driftDirection;
            MagneticVariation = magneticVariation;
            StarboardDeviation = starboardDeviation;
            PortDeviation = portDeviation;
            TurnRate = turnRate;
            TurnRadius = turnRadius;
            // StayTime and ArrivalAtWaypoint are strings, not TimeSpan or DateTime. Parsing them
            // is left to the code that uses them.
            StayTime = stayTime;
            ArrivalAtWaypoint = arrivalAtWaypoint;
            // A null DistanceToNextWaypoint is possible, for example when a waypoint has no
            // following waypoint.
            DistanceToNextWaypoint = distanceToNextWaypoint;
        }

        /// <summary>Gets or sets the Id.</summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>Gets or sets the Revision.</summary>
        [JsonProperty(PropertyName = "revision")]
        public int? Revision { get; set; }

        /// <summary>Gets or sets the Name.</summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the PassageType.</summary>
        [JsonProperty(PropertyName = "passageType")]
        public string PassageType { get; set; }

        /// <summary>Gets or sets the Pilot.</summary>
        [JsonProperty(PropertyName = "pilot")]
        public string Pilot { get; set; }

        /// <summary>Gets or sets the CospEosp.</summary>
        [JsonProperty(PropertyName = "cospEosp")]
        public string CospEosp { get; set; }

        /// <summary>Gets or sets the Latitude.</summary>
        [JsonProperty(PropertyName = "latitude")]
        public double? Latitude { get; set; }

        /// <summary>Gets or sets the Longitude.</summary>
        [JsonProperty(PropertyName = "longitude")]
        public double? Longitude { get; set; }

        /// <summary>Gets or sets the GreatCircle.</summary>
        [JsonProperty(PropertyName = "greatCircle")]
        public bool? GreatCircle { get; set; }

        /// <summary>Gets or sets the PlannedSpeed.</summary>
        [JsonProperty(PropertyName = "plannedSpeed")]
        public double? PlannedSpeed { get; set; }

        /// <summary>Gets or sets the SpeedMax.</summary>
        [JsonProperty(PropertyName = "speedMax")]
        public double? SpeedMax { get; set; }

        /// <summary>Gets or sets the SpeedMin.</summary>
        [JsonProperty(PropertyName = "speedMin")]
        public double? SpeedMin { get; set; }

        /// <summary>Gets or sets the SpeedThroughWater.</summary>
        [JsonProperty(PropertyName = "speedThroughWater")]
        public double? SpeedThroughWater { get; set; }

        /// <summary>Gets or sets the DriftSpeed.</summary>
        [JsonProperty(PropertyName = "driftSpeed")]
        public double? DriftSpeed { get; set; }

        /// <summary>Gets or sets the DriftDirection.</summary>
        [JsonProperty(PropertyName = "driftDirection")]
        public double? DriftDirection { get; set; }

        /// <summary>Gets or sets the MagneticVariation.</summary>
        [JsonProperty(PropertyName = "magneticVariation")]
        public double? MagneticVariation { get; set; }

        /// <summary>Gets or sets the StarboardDeviation.</summary>
        [JsonProperty(PropertyName = "starboardDeviation")]
        public double? StarboardDeviation { get; set; }

        /// <summary>Gets or sets the PortDeviation.</summary>
        [JsonProperty(PropertyName = "portDeviation")]
        public double? PortDeviation { get; set; }

        /// <summary>Gets or sets the TurnRate.</summary>
        [JsonProperty(PropertyName = "turnRate")]
        public double? TurnRate { get; set; }

        /// <summary>Gets or sets the TurnRadius.</summary>
        [JsonProperty(PropertyName = "turnRadius")]
        public double? TurnRadius { get; set; }

        /// <summary>Gets or sets the StayTime.</summary>
        [JsonProperty(PropertyName = "stayTime")]
        public string StayTime { get; set; }

        /// <summary>Gets or sets the ArrivalAtWaypoint.</summary>
        [JsonProperty(PropertyName = "arrivalAtWaypoint")]
        public string ArrivalAtWaypoint { get; set; }

        /// <summary>Gets or sets the DistanceToNextWaypoint.</summary>
        [JsonProperty(PropertyName = "distanceToNextWaypoint")]
        public double? DistanceToNextWaypoint { get; set; }
    }
}
