namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Bounds of a weather grid, in degrees.
    /// </summary>
    public class Region
    {
        /// <summary>Initializes a new instance of the Region class.</summary>
        public Region() { }

        /// <summary>Initializes a new instance of the Region class.</summary>
        public Region(double? north = default(double?), double? south = default(double?), double? west = default(double?), double? east = default(double?))
        {
            North = north;
            South = south;
            West = west;
            East = east;
        }

        [JsonProperty(PropertyName = "north")]
        public double? North { get; set; }

        [JsonProperty(PropertyName = "south")]
        public double? South { get; set; }

        [JsonProperty(PropertyName = "west")]
        public double? West { get; set; }

        [JsonProperty(PropertyName = "east")]
        public double? East { get; set; }
    }
}
