namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Product groups and types that a vessel may order.
    /// </summary>
    public class ProductCategoriesAvailableForOrderingViewModel
    {
        /// <summary>Initializes a new instance of the ProductCategoriesAvailableForOrderingViewModel class.</summary>
        public ProductCategoriesAvailableForOrderingViewModel() { }

        /// <summary>Initializes a new instance of the ProductCategoriesAvailableForOrderingViewModel class.</summary>
        public ProductCategoriesAvailableForOrderingViewModel(IList<GroupInfoViewModel> availableGroups = default(IList<GroupInfoViewModel>))
        {
            AvailableGroups = availableGroups;
        }

        [JsonProperty(PropertyName = "availableGroups")]
        public IList<GroupInfoViewModel> AvailableGroups { get; set; }
    }
}
