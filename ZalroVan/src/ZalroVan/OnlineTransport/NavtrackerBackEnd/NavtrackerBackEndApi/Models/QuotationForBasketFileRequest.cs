namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation for a basket file.
    /// </summary>
    public class QuotationForBasketFileRequest
    {
        /// <summary>Initializes a new instance of the QuotationForBasketFileRequest class.</summary>
        public QuotationForBasketFileRequest() { }

        /// <summary>Initializes a new instance of the QuotationForBasketFileRequest class.</summary>
        public QuotationForBasketFileRequest(QuotationParametersForBasketFileViewModel parameters = default(QuotationParametersForBasketFileViewModel))
        {
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "parameters")]
        public QuotationParametersForBasketFileViewModel Parameters { get; set; }
    }
}
