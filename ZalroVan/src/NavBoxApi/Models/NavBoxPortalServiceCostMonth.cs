namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	/// <summary>
	/// One month's cost; Amount and Currency stay separate, so totals must only be added where
	/// Currency matches.
	/// </summary>
	public class NavBoxPortalServiceCostMonth
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceCostMonth class
        /// </summary>
        public NavBoxPortalServiceCostMonth()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceCostMonth class
        /// </summary>
        public NavBoxPortalServiceCostMonth(double? amount = default(double?), string currency = default(string), int? month = default(int?))
        {
            Amount = amount;
            Currency = currency;
            Month = month;
        }
        
        [JsonProperty(PropertyName = "Amount")]
        public double? Amount { get; set; }

        [JsonProperty(PropertyName = "Currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Month is a plain nullable int with no range check here.
        /// </summary>
        [JsonProperty(PropertyName = "Month")]
        public int? Month { get; set; }

	}
}
