namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation parameters for the content of a basket file.
    /// </summary>
    public class QuotationParametersForBasketFileViewModel : QuotationParametersViewModel
    {
        /// <summary>Initializes a new instance of the QuotationParametersForBasketFileViewModel class.</summary>
        public QuotationParametersForBasketFileViewModel() { }

        /// <summary>Initializes a new instance of the QuotationParametersForBasketFileViewModel class.</summary>
        public QuotationParametersForBasketFileViewModel(string wishedCurrency = default(string), IList<GroupInfoViewModel> productCategories = default(IList<GroupInfoViewModel>), string content = default(string))
            : base(wishedCurrency, productCategories)
        {
            Content = content;
        }

        [JsonProperty(PropertyName = "content")]
        public string Content { get; set; }
    }
}
