using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains information regarding a speed range and the
    /// color that it should have. This information is related to the gradual representation of
    /// speed using different colors in TInfo.
    /// </summary>
    public partial class NavBoxPortalServiceSpeedRangeInfo
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceSpeedRangeInfo
        /// class.
        /// </summary>
        public NavBoxPortalServiceSpeedRangeInfo()
        {
            // Only CustomInit runs here, so both RangeColor and RangeStart stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceSpeedRangeInfo
        /// class.
        /// </summary>
        public NavBoxPortalServiceSpeedRangeInfo(int? rangeColor = default(int?), double? rangeStart = default(double?))
        {
            // RangeColor holds a packed ARGB value in an int, so colours with alpha at or above
            // 0x80 come out negative; that is expected, not an error.
            RangeColor = rangeColor;
            // Only the start of a range is carried; its end is taken to be the next range's start,
            // so ranges are meaningful only when ordered by RangeStart.
            RangeStart = rangeStart;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets provides information about the ARGB color that should be used when displaying
        /// this speed range in the UI.
        /// </summary>
        [JsonProperty(PropertyName = "RangeColor")]
        public int? RangeColor { get; set; }

        /// <summary>
        /// Gets or sets provides information on the start of the range in knots. This is a
        /// float because speeds may be e.g. 14.2 knots.
        /// </summary>
        [JsonProperty(PropertyName = "RangeStart")]
        public double? RangeStart { get; set; }

    }
}
