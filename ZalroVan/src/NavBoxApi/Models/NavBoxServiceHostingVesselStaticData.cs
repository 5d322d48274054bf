using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains basic static reference data for a vessel. Primarily used to
    /// identify a vessel: such as name of vessel, IMO number, MMSI and call sign.
    /// </summary>
    public partial class NavBoxServiceHostingVesselStaticData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxServiceHostingVesselStaticData class.
        /// </summary>
        public NavBoxServiceHostingVesselStaticData()
        {
            // Only CustomInit runs here, so all identity fields stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxServiceHostingVesselStaticData class.
        /// </summary>
        public NavBoxServiceHostingVesselStaticData(string name = default(string), int? iMO = default(int?), int? mMSI = default(int?), string callSign = default(string))
        {
            // Any field may be null, so identifying a vessel should not depend on one value alone.
            Name = name;
            IMO = iMO;
            // IMO and MMSI are ints, so leading zeros in either number are not kept.
            MMSI = mMSI;
            CallSign = callSign;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets vessel name
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets vessel IMO number used to uniquely identify a Vessel.
        /// </summary>
        [JsonProperty(PropertyName = "IMO")]
        public int? IMO { get; set; }

        /// <summary>
        /// Gets or sets MMSI code, internationally used to uniquely identify a vessel.
        /// </summary>
        [JsonProperty(PropertyName = "MMSI")]
        public int? MMSI { get; set; }

        /// <summary>
        /// Gets or sets vessel call sign.
        /// </summary>
        [JsonProperty(PropertyName = "CallSign")]
        public string CallSign { get; set; }

    }
}
