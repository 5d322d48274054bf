/*
 * Carries a product catalogue reply: the product groups, a report as raw bytes, the currency code
 * and an untyped additional-info value, mapped to JSON by Newtonsoft.Json. ErrorMessage sits
 * beside these as an extra field with no explicit JSON name.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Products Result
    /// </summary>
    public partial class ProductsResultViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ProductsResultViewModel class.
        /// </summary>
        public ProductsResultViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProductsResultViewModel class.
        /// </summary>
        public ProductsResultViewModel(IList<GroupInfoViewModel> groups = default(IList<GroupInfoViewModel>), byte[] report = default(byte[]), string currency = default(string), object additionalInfo = default(object))
        {
            Groups = groups;
            Report = report;
            Currency = currency;
            AdditionalInfo = additionalInfo;
        }

        [JsonProperty(PropertyName = "groups")]
        public IList<GroupInfoViewModel> Groups { get; set; }

        /// <summary>
        /// Carried as a byte array, which Json.NET writes as a Base64 string.
        /// </summary>
        [JsonProperty(PropertyName = "report")]
        public byte[] Report { get; set; }

        [JsonProperty(PropertyName = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Declared as object, so Json.NET fills it with its own token types rather than a typed
        /// model.
        /// </summary>
        [JsonProperty(PropertyName = "additionalInfo")]
        public object AdditionalInfo { get; set; }

        #region =====   PUBLIC   =========================================================================

        /// <summary>
        /// Without a JsonProperty attribute, default Json.NET settings map this under its C# name,
        /// ErrorMessage.
        /// </summary>
        public string ErrorMessage { get; set; }

        #endregion
    }
}
