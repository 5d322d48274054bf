using Newtonsoft.Json;

namespace ZalroVan.BL.WeatherPackageSizeEstimator
{
    /// <summary>
    /// One row of the weather estimation table: what one weather parameter costs in a package at
    /// one resolution.
    /// </summary>
    public class WeatherProductInfo
    {
        /// <summary>
        /// The weather parameter's code (WeatherParameterInfoViewModel.Code), e.g. "WIND".
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// "High" or "Low" (compared ignoring case).
        /// </summary>
        [JsonProperty(PropertyName = "resolution")]
        public string Resolution { get; set; }

        /// <summary>
        /// Degrees between grid nodes.
        /// </summary>
        [JsonProperty(PropertyName = "gridStep")]
        public double GridStep { get; set; }

        /// <summary>
        /// Packed bytes per grid node and forecast step.
        /// </summary>
        [JsonProperty(PropertyName = "nodeSize")]
        public double NodeSize { get; set; }

        [JsonProperty(PropertyName = "stepsPerDay")]
        public int StepsPerDay { get; set; }
    }
}
