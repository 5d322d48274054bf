namespace NavBoxApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// A position in an NVI message, for example a pilot station's.
    /// </summary>
    public partial class DorvinoDataContractDorvinoPosition
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractDorvinoPosition class.
        /// </summary>
        public DorvinoDataContractDorvinoPosition() { }

        [JsonProperty(PropertyName = "latitude")]
        public double? Latitude { get; set; }

        [JsonProperty(PropertyName = "longitude")]
        public double? Longitude { get; set; }
    }
}
