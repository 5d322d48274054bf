/*
 * Carries a vessel record from the service as JSON, with every field nullable so missing values
 * stay null. Json.NET can build it through the parameterless constructor, and code can build it
 * through the constructor whose parameters are all optional; both finish with the CustomInit hook.
 */
using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This model contains all vessel data available in Portal Service for a specific
    /// vessel.
    /// </summary>
    public partial class NavBoxServiceHostingVesselData
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingVesselData
        /// class.
        /// </summary>
        public NavBoxServiceHostingVesselData()
        {
            // Only the partial hook runs here, so every property starts null until it is set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingVesselData
        /// class.
        /// </summary>
        public NavBoxServiceHostingVesselData(int? imo = default(int?), string vesselGroup = default(string), string vesselType = default(string), int? builtYear = default(int?), double? deadWeight = default(double?), double? grossTonnage = default(double?), double? length = default(double?), double? breadth = default(double?), double? draugth = default(double?), string name = default(string), string flag = default(string), string callsign = default(string), int? mMSI = default(int?))
        {
            // Named arguments let a caller fill any subset of the thirteen fields, for example
            // just imo and name, with the rest left null.
            Imo = imo;
            VesselGroup = vesselGroup;
            VesselType = vesselType;
            BuiltYear = builtYear;
            DeadWeight = deadWeight;
            GrossTonnage = grossTonnage;
            Length = length;
            Breadth = breadth;
            Draugth = draugth;
            Name = name;
            Flag = flag;
            Callsign = callsign;
            MMSI = mMSI;
            // Runs last so that values set by CustomInit override the arguments just assigned.
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Identifiers and the build year are whole numbers, while the measurements below are
        /// double? and so can hold fractional values.
        /// </summary>
        [JsonProperty(PropertyName = "Imo")]
        public int? Imo { get; set; }

        [JsonProperty(PropertyName = "VesselGroup")]
        public string VesselGroup { get; set; }

        [JsonProperty(PropertyName = "VesselType")]
        public string VesselType { get; set; }

        [JsonProperty(PropertyName = "BuiltYear")]
        public int? BuiltYear { get; set; }

        [JsonProperty(PropertyName = "DeadWeight")]
        public double? DeadWeight { get; set; }

        [JsonProperty(PropertyName = "GrossTonnage")]
        public double? GrossTonnage { get; set; }

        [JsonProperty(PropertyName = "Length")]
        public double? Length { get; set; }

        [JsonProperty(PropertyName = "Breadth")]
        public double? Breadth { get; set; }

        /// <summary>
        /// The JSON key is spelled exactly like the property; both must stay as written for
        /// existing payloads to map onto this field.
        /// </summary>
        [JsonProperty(PropertyName = "Draugth")]
        public double? Draugth { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "Flag")]
        public string Flag { get; set; }

        [JsonProperty(PropertyName = "Callsign")]
        public string Callsign { get; set; }

        [JsonProperty(PropertyName = "MMSI")]
        public int? MMSI { get; set; }

    }
}
