/*
 * Holds one point of a Dorvino-computed route as Newtonsoft.Json maps it. JsonProperty binds each
 * property to a fixed camelCase JSON name. Every value is nullable, so a field absent from the
 * JSON stays null instead of becoming zero or false.
 */
namespace NavBoxApi.Models
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// A point of the route that Dorvino computed, with the fuel, speed and weather there.
    /// </summary>
    public partial class DorvinoDataContractSimulationPoint
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractSimulationPoint class.
        /// </summary>
        public DorvinoDataContractSimulationPoint() { }

        /// <summary>
        /// Current, sea, swell, wave and wind each appear as separate scalar properties; no unit is
        /// stated here.
        /// </summary>
        [JsonProperty(PropertyName = "currentDirection")]
        public double? CurrentDirection { get; set; }

        [JsonProperty(PropertyName = "currentSpeed")]
        public double? CurrentSpeed { get; set; }

        /// <summary>
        /// The JSON name foc is kept as the property name as it stands.
        /// </summary>
        [JsonProperty(PropertyName = "foc")]
        public double? Foc { get; set; }

        /// <summary>
        /// JSON isGC maps to IsGC; the capitals must match the attribute, not the property.
        /// </summary>
        [JsonProperty(PropertyName = "isGC")]
        public bool? IsGC { get; set; }

        [JsonProperty(PropertyName = "isWaypoint")]
        public bool? IsWaypoint { get; set; }

        /// <summary>
        /// Lat and Lon are flat doubles here, unlike the nested position object of
        /// DorvinoDataContractDorvinoLegPoint.
        /// </summary>
        [JsonProperty(PropertyName = "lat")]
        public double? Lat { get; set; }

        [JsonProperty(PropertyName = "lon")]
        public double? Lon { get; set; }

        [JsonProperty(PropertyName = "rpm")]
        public double? Rpm { get; set; }

        /// <summary>
        /// Sea, swell and wave each come as a direction, height and period triple.
        /// </summary>
        [JsonProperty(PropertyName = "seaDirection")]
        public double? SeaDirection { get; set; }

        [JsonProperty(PropertyName = "seaHeight")]
        public double? SeaHeight { get; set; }

        [JsonProperty(PropertyName = "seaPeriod")]
        public double? SeaPeriod { get; set; }

        [JsonProperty(PropertyName = "sog")]
        public double? Sog { get; set; }

        [JsonProperty(PropertyName = "swellDirection")]
        public double? SwellDirection { get; set; }

        [JsonProperty(PropertyName = "swellHeight")]
        public double? SwellHeight { get; set; }

        [JsonProperty(PropertyName = "swellPeriod")]
        public double? SwellPeriod { get; set; }

        /// <summary>
        /// A point without a timestamp leaves Time null; Newtonsoft.Json parses the JSON value into
        /// a DateTime.
        /// </summary>
        [JsonProperty(PropertyName = "time")]
        public DateTime? Time { get; set; }

        [JsonProperty(PropertyName = "waveDirection")]
        public double? WaveDirection { get; set; }

        [JsonProperty(PropertyName = "waveHeight")]
        public double? WaveHeight { get; set; }

        [JsonProperty(PropertyName = "wavePeriod")]
        public double? WavePeriod { get; set; }

        [JsonProperty(PropertyName = "windDirection")]
        public double? WindDirection { get; set; }

        [JsonProperty(PropertyName = "windSpeed")]
        public double? WindSpeed { get; set; }
    }
}
