namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation for a CSV file.
    /// </summary>
    public class QuotationForCsvFileRequest
    {
        /// <summary>Initializes a new instance of the QuotationForCsvFileRequest class.</summary>
        public QuotationForCsvFileRequest() { }

        /// <summary>Initializes a new instance of the QuotationForCsvFileRequest class.</summary>
        public QuotationForCsvFileRequest(QuotationParametersForCsvFileViewModel parameters = default(QuotationParametersForCsvFileViewModel))
        {
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "parameters")]
        public QuotationParametersForCsvFileViewModel Parameters { get; set; }
    }
}
