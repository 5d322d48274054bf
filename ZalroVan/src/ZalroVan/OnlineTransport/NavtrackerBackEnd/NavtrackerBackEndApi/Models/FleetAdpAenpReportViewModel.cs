using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Model for Fleet Adp Aenp report
    /// </summary>
    public partial class FleetAdpAenpReportViewModel
    {
        /// <summary>
        /// Initializes a new instance of the FleetAdpAenpReportViewModel class.
        /// </summary>
        public FleetAdpAenpReportViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FleetAdpAenpReportViewModel class.
        /// </summary>
        public FleetAdpAenpReportViewModel(IList<AdpAenpInfoNodeViewModel> nodes = default(IList<AdpAenpInfoNodeViewModel>), byte[] reportData = default(byte[]))
        {
            Nodes = nodes;
            ReportData = reportData;
        }

        [JsonProperty(PropertyName = "nodes")]
        public IList<AdpAenpInfoNodeViewModel> Nodes { get; set; }

        /// <summary>
        /// The report bytes travel as base64 in the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
