namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation for the given products.
    /// </summary>
    public class ProductsQuotationRequest
    {
        /// <summary>Initializes a new instance of the ProductsQuotationRequest class.</summary>
        public ProductsQuotationRequest() { }

        /// <summary>Initializes a new instance of the ProductsQuotationRequest class.</summary>
        public ProductsQuotationRequest(IList<ProductKeyViewModel> productKeys = default(IList<ProductKeyViewModel>))
        {
            ProductKeys = productKeys;
        }

        [JsonProperty(PropertyName = "productKeys")]
        public IList<ProductKeyViewModel> ProductKeys { get; set; }
    }
}
