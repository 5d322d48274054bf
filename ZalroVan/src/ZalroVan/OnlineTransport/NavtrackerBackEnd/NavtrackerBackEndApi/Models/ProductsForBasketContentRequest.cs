namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Products listed in the content of a basket file.
    /// </summary>
    public class ProductsForBasketContentRequest
    {
        /// <summary>Initializes a new instance of the ProductsForBasketContentRequest class.</summary>
        public ProductsForBasketContentRequest() { }

        /// <summary>Initializes a new instance of the ProductsForBasketContentRequest class.</summary>
        public ProductsForBasketContentRequest(string basketContent = default(string))
        {
            BasketContent = basketContent;
        }

        [JsonProperty(PropertyName = "basketContent")]
        public string BasketContent { get; set; }
    }
}
