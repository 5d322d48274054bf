namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation report for routes, with the routes and their quotation parameters.
    /// </summary>
    public class QuotationReportForRoutesRequest : QuotationReportBaseRequest
    {
        /// <summary>Initializes a new instance of the QuotationReportForRoutesRequest class.</summary>
        public QuotationReportForRoutesRequest() { }

        /// <summary>Initializes a new instance of the QuotationReportForRoutesRequest class.</summary>
        public QuotationReportForRoutesRequest(IList<GroupInfoViewModel> groupsInfo = default(IList<GroupInfoViewModel>), IList<RouteFullInfoViewModel> routes = default(IList<RouteFullInfoViewModel>), QuotationParametersForRoutesViewModel parameters = default(QuotationParametersForRoutesViewModel))
            : base(groupsInfo)
        {
            Routes = routes;
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "routes")]
        public IList<RouteFullInfoViewModel> Routes { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public QuotationParametersForRoutesViewModel Parameters { get; set; }
    }
}
