using System.Collections.Generic;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The transport cos tyear view model.
    /// </summary>
    public class CostYearViewModel
    {
        #region Variables
        /// <summary>
        /// Gets or sets a value indicating whether this year is selected.
        /// </summary>
        /// <value>
        /// Is Selected.
        /// </value>
        public bool IsSelected { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CostYearViewModel" /> class.
        /// </summary>
        public CostYearViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CostYearViewModel" /> class.
        /// </summary>
        /// <param name="year"> The year. </param>
        /// <param name="currency"> The currency. </param>
        /// <param name="amount"> The amount. </param>
        /// <param name="months"> The months. </param>
        public CostYearViewModel(int? year = default(int?), string currency = default(string), double? amount = default(double?), IList<CostMonthViewModel> months = default(IList<CostMonthViewModel>))
        {
            // Every argument is optional, so a year can be built with any field still null.
            Year = year;
            Currency = currency;
            Amount = amount;
            Months = months;

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value> The year. </value>
        [JsonProperty(PropertyName = "year")]
        public int? Year { get; set; }

        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        /// <value> The currency. </value>
        [JsonProperty(PropertyName = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value> The amount. </value>
        [JsonProperty(PropertyName = "amount")]
        public double? Amount { get; set; }

        /// <summary>
        /// Gets or sets the months.
        /// </summary>
        /// <value> The monthes. </value>
        [JsonProperty(PropertyName = "months")]
        public IList<CostMonthViewModel> Months { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is expanded. 
        /// </summary>
        /// <value>
        /// Is Expanded.
        /// </value>
        public bool IsExpanded { get; set; }

        #endregion
    }

    /// <summary>
    /// The transport cost month view model.
    /// </summary>
    public class CostMonthViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether this month is selected.
        /// </summary>
        /// <value>
        /// Is Selected.
        /// </value>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CostMonthViewModel"/> class.
        /// </summary>
        public CostMonthViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CostMonthViewModel"/> class.
        /// </summary>
        /// <param name="month"> The month. </param>
        /// <param name="currency"> The currency. </param>
        /// <param name="amount"> The amount. </param>
        public CostMonthViewModel(int? month = default(int?), string currency = default(string), double? amount = default(double?))
        {
            // Month is stored as given, with no range check.
            Month = month;
            Currency = currency;
            Amount = amount;

        }

        #region Properties

        /// <summary>
        /// Gets or sets the month.
        /// </summary>
        /// <value> The month. </value>
        [JsonProperty(PropertyName = "month")]
        public int? Month { get; set; }

        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        /// <value> The currency. </value>
        [JsonProperty(PropertyName = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value> The amount. </value>
        [JsonProperty(PropertyName = "amount")]
        public double? Amount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is expanded. 
        /// </summary>
        /// <value>
        /// Is Expanded.
        /// </value>
        public bool IsExpanded { get; set; }
        #endregion
    }
}
