/*
 * Groups a list of HistoricSpeedDistributionReportNodeViewModel nodes with a raw byte payload
 * under the JSON keys "nodes" and "reportData".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class FleetHistoricSpeedDistributionReportViewModel
    {
        public FleetHistoricSpeedDistributionReportViewModel()
        {
        }

        /// <summary>
        /// The byte array is kept by reference, not copied; Json.NET encodes byte arrays as base64
        /// strings, so reportData travels as text in the JSON body.
        /// </summary>
        public FleetHistoricSpeedDistributionReportViewModel(IList<HistoricSpeedDistributionReportNodeViewModel> nodes = default(IList<HistoricSpeedDistributionReportNodeViewModel>), byte[] reportData = default(byte[]))
        {
            Nodes = nodes;
            ReportData = reportData;
        }

        /// <summary>
        /// Gets or sets the nodes.
        /// </summary>
        [JsonProperty(PropertyName = "nodes")]
        public IList<HistoricSpeedDistributionReportNodeViewModel> Nodes { get; set; }

        /// <summary>
        /// Gets or sets the report data.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
