using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Model for Fleet Update Status report
    /// </summary>
    public partial class FleetUpdateStatusReportViewModel
    {
        /// <summary>
        /// Initializes a new instance of the FleetUpdateStatusReportViewModel class.
        /// </summary>
        public FleetUpdateStatusReportViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FleetUpdateStatusReportViewModel class.
        /// </summary>
        public FleetUpdateStatusReportViewModel(IList<UpdateStatusInfoNodeViewModel> nodes = default(IList<UpdateStatusInfoNodeViewModel>), byte[] reportData = default(byte[]))
        {
            Nodes = nodes;
            ReportData = reportData;
        }

        [JsonProperty(PropertyName = "nodes")]
        public IList<UpdateStatusInfoNodeViewModel> Nodes { get; set; }

        /// <summary>
        /// The report bytes travel as base64 in the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
