namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Distance and share of time spent inside one speed range.
    /// </summary>
    public class SpeedRangeStatisticsViewModel
    {
        /// <summary>Initializes a new instance of the SpeedRangeStatisticsViewModel class.</summary>
        public SpeedRangeStatisticsViewModel() { }
        /// <summary>Initializes a new instance of the SpeedRangeStatisticsViewModel class.</summary>
        public SpeedRangeStatisticsViewModel(double? distanceNm = default(double?), double? timePercentage = default(double?))
        {
            // No limit is enforced on either value. TimePercentage is not clamped to any range
            // here.
            DistanceNm = distanceNm;
            TimePercentage = timePercentage;
        }

        /// <summary>Gets or sets the DistanceNm.</summary>
        [JsonProperty(PropertyName = "distanceNm")]
        public double? DistanceNm { get; set; }

        /// <summary>Gets or sets the TimePercentage.</summary>
        [JsonProperty(PropertyName = "timePercentage")]
        public double? TimePercentage { get; set; }
    }
}
