using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Amount on a particular month in different currencies
    /// </summary>
    public partial class CostMonthInfoViewModel
    {
        /// <summary>
        /// Initializes a new instance of the CostMonthInfoViewModel class.
        /// </summary>
        public CostMonthInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CostMonthInfoViewModel class.
        /// </summary>
        public CostMonthInfoViewModel(DateTime? month = default(DateTime?), IDictionary<string, IDictionary<string, double?>> currencyAmounts = default(IDictionary<string, IDictionary<string, double?>>))
        {
            Month = month;
            CurrencyAmounts = currencyAmounts;
        }

        [JsonProperty(PropertyName = "month")]
        public DateTime? Month { get; set; }

        /// <summary>
        /// A nested map of string keys to nullable amounts. Any value may be null.
        /// </summary>
        [JsonProperty(PropertyName = "currencyAmounts")]
        public IDictionary<string, IDictionary<string, double?>> CurrencyAmounts { get; set; }
    }
}
