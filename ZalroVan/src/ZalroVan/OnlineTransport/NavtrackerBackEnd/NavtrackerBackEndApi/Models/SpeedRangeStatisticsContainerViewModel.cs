namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Speed statistics over one period, with one entry per range.
    /// </summary>
    public class SpeedRangeStatisticsContainerViewModel
    {
        /// <summary>Initializes a new instance of the SpeedRangeStatisticsContainerViewModel class.</summary>
        public SpeedRangeStatisticsContainerViewModel() { }
        /// <summary>Initializes a new instance of the SpeedRangeStatisticsContainerViewModel class.</summary>
        public SpeedRangeStatisticsContainerViewModel(System.DateTime? statisticsPeriodStart = default(System.DateTime?), System.DateTime? statisticsPeriodEnd = default(System.DateTime?), IList<SpeedRangeStatisticsViewModel> rangesStatictics = default(IList<SpeedRangeStatisticsViewModel>))
        {
            // Start and end are not checked against each other, so an end earlier than the start
            // is accepted.
            StatisticsPeriodStart = statisticsPeriodStart;
            StatisticsPeriodEnd = statisticsPeriodEnd;
            // The property and its JSON name both use the spelling "rangesStatictics". Renaming
            // only one of them breaks the mapping.
            RangesStatictics = rangesStatictics;
        }

        /// <summary>Gets or sets the StatisticsPeriodStart.</summary>
        [JsonProperty(PropertyName = "statisticsPeriodStart")]
        public System.DateTime? StatisticsPeriodStart { get; set; }

        /// <summary>Gets or sets the StatisticsPeriodEnd.</summary>
        [JsonProperty(PropertyName = "statisticsPeriodEnd")]
        public System.DateTime? StatisticsPeriodEnd { get; set; }

        /// <summary>Gets or sets the RangesStatictics.</summary>
        [JsonProperty(PropertyName = "rangesStatictics")]
        public IList<SpeedRangeStatisticsViewModel> RangesStatictics { get; set; }
    }
}
