namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// One position report: coordinates, course, speed and time, plus a flag for dummy points.
    /// </summary>
    public class TrackPoint
    {
        /// <summary>Initializes a new instance of the TrackPoint class.</summary>
        public TrackPoint() { }
        /// <summary>Initializes a new instance of the TrackPoint class.</summary>
        public TrackPoint(double? latitude = default(double?), double? longitude = default(double?), double? course = default(double?), double? speed = default(double?), System.DateTime? timeStamp = default(System.DateTime?), int? sourceId = default(int?), bool? isDummy = default(bool?))
        {
            // Latitude and longitude are not range-checked here. Any double, including NaN, is
            // accepted.
            Latitude = latitude;
            Longitude = longitude;
            Course = course;
            Speed = speed;
            TimeStamp = timeStamp;
            SourceId = sourceId;
            // A null IsDummy is not the same as false. Readers must pick how to treat it.
            IsDummy = isDummy;
        }

        /// <summary>Gets or sets the Latitude.</summary>
        [JsonProperty(PropertyName = "latitude")]
        public double? Latitude { get; set; }

        /// <summary>Gets or sets the Longitude.</summary>
        [JsonProperty(PropertyName = "longitude")]
        public double? Longitude { get; set; }

        /// <summary>Gets or sets the Course.</summary>
        [JsonProperty(PropertyName = "course")]
        public double? Course { get; set; }

        /// <summary>Gets or sets the Speed.</summary>
        [JsonProperty(PropertyName = "speed")]
        public double? Speed { get; set; }

        /// <summary>Gets or sets the TimeStamp.</summary>
        [JsonProperty(PropertyName = "timeStamp")]
        public System.DateTime? TimeStamp { get; set; }

        /// <summary>Gets or sets the SourceId.</summary>
        [JsonProperty(PropertyName = "sourceId")]
        public int? SourceId { get; set; }

        /// <summary>Gets or sets the IsDummy.</summary>
        [JsonProperty(PropertyName = "isDummy")]
        public bool? IsDummy { get; set; }
    }
}
