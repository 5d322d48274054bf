namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation for route files.
    /// </summary>
    public class QuotationForRouteFilesRequest
    {
        /// <summary>Initializes a new instance of the QuotationForRouteFilesRequest class.</summary>
        public QuotationForRouteFilesRequest() { }

        /// <summary>Initializes a new instance of the QuotationForRouteFilesRequest class.</summary>
        public QuotationForRouteFilesRequest(QuotationParametersForRoutesViewModel parameters = default(QuotationParametersForRoutesViewModel))
        {
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "parameters")]
        public QuotationParametersForRoutesViewModel Parameters { get; set; }
    }
}
