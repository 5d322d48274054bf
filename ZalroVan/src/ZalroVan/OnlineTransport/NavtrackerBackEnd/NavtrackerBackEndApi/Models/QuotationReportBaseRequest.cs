namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation report of the given priced products.
    /// </summary>
    public class QuotationReportBaseRequest
    {
        /// <summary>Initializes a new instance of the QuotationReportBaseRequest class.</summary>
        public QuotationReportBaseRequest() { }

        /// <summary>Initializes a new instance of the QuotationReportBaseRequest class.</summary>
        public QuotationReportBaseRequest(IList<GroupInfoViewModel> groupsInfo = default(IList<GroupInfoViewModel>))
        {
            GroupsInfo = groupsInfo;
        }

        [JsonProperty(PropertyName = "groupsInfo")]
        public IList<GroupInfoViewModel> GroupsInfo { get; set; }
    }
}
