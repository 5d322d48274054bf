namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation report with its quotation parameters.
    /// </summary>
    public class QuotationReportRequest : QuotationReportBaseRequest
    {
        /// <summary>Initializes a new instance of the QuotationReportRequest class.</summary>
        public QuotationReportRequest() { }

        /// <summary>Initializes a new instance of the QuotationReportRequest class.</summary>
        public QuotationReportRequest(IList<GroupInfoViewModel> groupsInfo = default(IList<GroupInfoViewModel>), QuotationParametersViewModel parameters = default(QuotationParametersViewModel))
            : base(groupsInfo)
        {
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "parameters")]
        public QuotationParametersViewModel Parameters { get; set; }
    }
}
