namespace NavBoxApi.Models
{
    using Newtonsoft.Json;

    public partial class DorvinoDataContractRpmRange
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractRpmRange class.
        /// </summary>
        public DorvinoDataContractRpmRange() { }

        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractRpmRange class.
        /// </summary>
        public DorvinoDataContractRpmRange(int? fromRpm = default(int?), int? toRpm = default(int?))
        {
            // The class does not check that FromRpm is no greater than ToRpm; either bound may be
            // null.
            FromRpm = fromRpm;
            ToRpm = toRpm;
        }

        /// <summary>
        /// Keys use Pascal case, unlike the camel-case keys in DorvinoDataContractNVI.
        /// </summary>
        [JsonProperty(PropertyName = "FromRpm")]
        public int? FromRpm { get; set; }

        [JsonProperty(PropertyName = "ToRpm")]
        public int? ToRpm { get; set; }
    }
}
