/*
 * Carries the inputs for a quotation request: the desired currency and the product categories,
 * mapped to JSON by Newtonsoft.Json. It also holds two integer defaults for licensing period and
 * physical-product quantity, which have no explicit JSON names.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// QuotationParametersViewModel
    /// </summary>
    public partial class QuotationParametersViewModel
    {
        /// <summary>
        /// Initializes a new instance of the QuotationParametersViewModel class.
        /// </summary>
        public QuotationParametersViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the QuotationParametersViewModel class.
        /// </summary>
        public QuotationParametersViewModel(string wishedCurrency = default(string), IList<GroupInfoViewModel> productCategories = default(IList<GroupInfoViewModel>))
        {
            WishedCurrency = wishedCurrency;
            ProductCategories = productCategories;
        }

        [JsonProperty(PropertyName = "wishedCurrency")]
        public string WishedCurrency { get; set; }

        /// <summary>
        /// Holds the same group model type that ProductsResultViewModel returns in Groups.
        /// </summary>
        [JsonProperty(PropertyName = "productCategories")]
        public IList<GroupInfoViewModel> ProductCategories { get; set; }

        #region =====   PUBLIC   =========================================================================

        /// <summary>
        /// Both defaults are non-nullable ints, so they are 0 unless set; they cannot tell "unset"
        /// apart from a real 0.
        /// </summary>
        public int DefaultLicensingPeriod { get; set; }

        public int DefaultQuantityForPhysicalProducts { get; set; }

        #endregion
    }
}
