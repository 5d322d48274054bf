/*
 * Describes one change to an ordered item: the kind of change as text, the product key, and the
 * quantity, license period and amount. All of these are nullable and mapped to JSON by
 * Newtonsoft.Json. The class is partial, and its other part turns ChangingType into an
 * ItemChangingTypeEnum.
 */
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    ///     Item.
    /// </summary>
    public partial class ItemChangeViewModel
    {
        /// <summary>
        ///     Initializes a new instance of the ItemChangeViewModel class.
        /// </summary>
        public ItemChangeViewModel()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the ItemChangeViewModel class.
        /// </summary>
        public ItemChangeViewModel(string changingType = null, ProductKeyViewModel productKey = null,
            int? quantity = default(int?), int? licensePeriod = default(int?), double? amount = default(double?))
        {
            ChangingType = changingType;
            ProductKey = productKey;
            Quantity = quantity;
            LicensePeriod = licensePeriod;
            Amount = amount;
        }

        /// <summary>
        /// Kept as raw text from the JSON; the ItemChangingType property in the other part of this
        /// class parses it and falls back to None.
        /// </summary>
        [JsonProperty(PropertyName = "changingType")]
        public string ChangingType { get; set; }

        [JsonProperty(PropertyName = "productKey")]
        public ProductKeyViewModel ProductKey { get; set; }

        [JsonProperty(PropertyName = "quantity")]
        public int? Quantity { get; set; }

        /// <summary>
        /// Nullable, so a missing period stays distinct from a period of 0.
        /// </summary>
        [JsonProperty(PropertyName = "licensePeriod")]
        public int? LicensePeriod { get; set; }

        [JsonProperty(PropertyName = "amount")]
        public double? Amount { get; set; }
    }
}
