namespace NavBoxApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// A point of the intended route in an NVI message; GreatCircle tells how the leg to it is sailed.
    /// </summary>
    public partial class DorvinoDataContractDorvinoLegPoint
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractDorvinoLegPoint class.
        /// </summary>
        public DorvinoDataContractDorvinoLegPoint() { }

        [JsonProperty(PropertyName = "position")]
        public DorvinoDataContractDorvinoPosition Position { get; set; }

        [JsonProperty(PropertyName = "greatCircle")]
        public bool? GreatCircle { get; set; }
    }
}
