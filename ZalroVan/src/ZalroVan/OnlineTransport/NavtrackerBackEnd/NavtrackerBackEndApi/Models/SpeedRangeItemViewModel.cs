namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// One threshold of a speed range: the speed where it starts and the color used for it.
    /// </summary>
    public class SpeedRangeItemViewModel
    {
        /// <summary>Initializes a new instance of the SpeedRangeItemViewModel class.</summary>
        public SpeedRangeItemViewModel() { }
        /// <summary>Initializes a new instance of the SpeedRangeItemViewModel class.</summary>
        public SpeedRangeItemViewModel(double? rangeStart = default(double?), uint? rangeColor = default(uint?))
        {
            RangeStart = rangeStart;
            // RangeColor is a uint, so JSON values from 0 to 4294967295 fit. A negative or larger
            // value makes deserialization fail.
            RangeColor = rangeColor;
        }

        /// <summary>Gets or sets the RangeStart.</summary>
        [JsonProperty(PropertyName = "rangeStart")]
        public double? RangeStart { get; set; }

        /// <summary>Gets or sets the RangeColor.</summary>
        [JsonProperty(PropertyName = "rangeColor")]
        public uint? RangeColor { get; set; }
    }
}
