/*
 * Has the same shape as the fleet speed distribution report, a node list plus a byte payload, but
 * its nodes are NoonReportNodeViewModel entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class FleetNoonReportViewModel
    {
        public FleetNoonReportViewModel()
        {
        }

        /// <summary>
        /// Both arguments are assigned as given, so a null nodes list and an empty one remain
        /// different values.
        /// </summary>
        public FleetNoonReportViewModel(IList<NoonReportNodeViewModel> nodes = default(IList<NoonReportNodeViewModel>), byte[] reportData = default(byte[]))
        {
            Nodes = nodes;
            ReportData = reportData;
        }

        /// <summary>
        /// Gets or sets the nodes.
        /// </summary>
        [JsonProperty(PropertyName = "nodes")]
        public IList<NoonReportNodeViewModel> Nodes { get; set; }

        /// <summary>
        /// Gets or sets the report data.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
