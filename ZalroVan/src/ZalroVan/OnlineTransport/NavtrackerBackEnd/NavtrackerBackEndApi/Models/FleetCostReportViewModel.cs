using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Model for Fleet Cost Subscriptions report
    /// </summary>
    public partial class FleetCostReportViewModel
    {
        /// <summary>
        /// Initializes a new instance of the FleetCostReportViewModel class.
        /// </summary>
        public FleetCostReportViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FleetCostReportViewModel class.
        /// </summary>
        public FleetCostReportViewModel(IList<CostInfoNodeViewModel> nodes = default(IList<CostInfoNodeViewModel>), byte[] reportData = default(byte[]))
        {
            Nodes = nodes;
            ReportData = reportData;
        }

        [JsonProperty(PropertyName = "nodes")]
        public IList<CostInfoNodeViewModel> Nodes { get; set; }

        /// <summary>
        /// The report bytes travel as base64 in the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
