using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Speed distribution for one report: range items, statistics containers and raw report bytes.
    /// </summary>
    public class HistoricSpeedDistributionReportViewModel
    {
        public HistoricSpeedDistributionReportViewModel()
        {
        }

        /// <summary>
        /// All three arguments are optional and kept by reference; nothing checks that the two
        /// lists line up.
        /// </summary>
        public HistoricSpeedDistributionReportViewModel(IList<SpeedRangeItemViewModel> speedRangeItems = default(IList<SpeedRangeItemViewModel>), IList<SpeedRangeStatisticsContainerViewModel> speedRangeStatisticsContainers = default(IList<SpeedRangeStatisticsContainerViewModel>), byte[] reportData = default(byte[]))
        {
            SpeedRangeItems = speedRangeItems;
            // Can be set independently of SpeedRangeItems, so the two lists may differ in length.
            SpeedRangeStatisticsContainers = speedRangeStatisticsContainers;
            // Carried as base64 in the JSON.
            ReportData = reportData;
        }

        /// <summary>
        /// Gets or sets the speed range items.
        /// </summary>
        [JsonProperty(PropertyName = "speedRangeItems")]
        public IList<SpeedRangeItemViewModel> SpeedRangeItems { get; set; }

        /// <summary>
        /// Gets or sets the speed range statistics containers.
        /// </summary>
        [JsonProperty(PropertyName = "speedRangeStatisticsContainers")]
        public IList<SpeedRangeStatisticsContainerViewModel> SpeedRangeStatisticsContainers { get; set; }

        /// <summary>
        /// Gets or sets the report data.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
