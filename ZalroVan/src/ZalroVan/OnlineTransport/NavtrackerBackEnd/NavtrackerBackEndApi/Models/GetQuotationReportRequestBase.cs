using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    #region Request classes

    /// <summary>
    /// The get quotation report request base.
    /// </summary>
    public class GetQuotationReportRequestBase
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuotationReportRequestBase" /> class.
        /// </summary>
        public GetQuotationReportRequestBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuotationReportRequestBase" /> class.
        /// </summary>
        /// <param name="request"> The request. </param>
        public GetQuotationReportRequestBase(object request = default(object))
        {
            // The request is stored as a plain object and serialized under "request", so any shape
            // the caller supplies is sent as it stands.
            Request = request;
            RequestType = request?.GetType().Name;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the Request.
        /// </summary>
        /// <value> The Request. </value>
        [JsonProperty(PropertyName = "request")]
        public object Request { get; set; }

        /// <summary>
        /// The class name of Request, which tells the server what kind of request it holds.
        /// </summary>
        [JsonProperty(PropertyName = "requestType")]
        public string RequestType { get; set; }

        #endregion
    }

    #endregion
}
