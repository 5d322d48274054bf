namespace NavBoxApi.Models
{
    using Newtonsoft.Json;

    public partial class DorvinoDataContractMcrRange
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractMcrRange class.
        /// </summary>
        public DorvinoDataContractMcrRange() { }

        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractMcrRange class.
        /// </summary>
        public DorvinoDataContractMcrRange(int? fromMcr = default(int?), int? toMcr = default(int?))
        {
            // The class does not check that FromMcr is no greater than ToMcr; either bound may be
            // null.
            FromMcr = fromMcr;
            ToMcr = toMcr;
        }

        /// <summary>
        /// A missing bound deserializes as null, not zero.
        /// </summary>
        [JsonProperty(PropertyName = "FromMcr")]
        public int? FromMcr { get; set; }

        [JsonProperty(PropertyName = "ToMcr")]
        public int? ToMcr { get; set; }
    }
}
