using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.UI;
using ZalroVan.UI.Converters;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Model for Fleet Subscriptions and Products report
    /// </summary>
    public partial class FleetSubscriptionsAndProductsReportViewModel
    {
        /// <summary>
        /// Initializes a new instance of the FleetSubscriptionsAndProductsReportViewModel class.
        /// </summary>
        public FleetSubscriptionsAndProductsReportViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FleetSubscriptionsAndProductsReportViewModel class.
        /// </summary>
        public FleetSubscriptionsAndProductsReportViewModel(IList<SubscriptionsAndProductsReportNodeViewModel> nodes = default(IList<SubscriptionsAndProductsReportNodeViewModel>), byte[] reportData = default(byte[]))
        {
            Nodes = nodes;
            ReportData = reportData;
        }

        [JsonProperty(PropertyName = "nodes")]
        public IList<SubscriptionsAndProductsReportNodeViewModel> Nodes { get; set; }

        /// <summary>
        /// The report bytes travel as base64. Nodes carries the same data in tree form for display.
        /// </summary>
        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
