/*
 * Carries a yearly cost total with its currency and an optional list of
 * NavBoxPortalServiceCostMonth entries, each bound to a JSON key of the same name for
 * Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;
	using System.Collections.Generic;

	public class NavBoxPortalServiceCostYear
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceCostYear class
        /// </summary>
        public NavBoxPortalServiceCostYear()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceCostYear class
        /// </summary>
        public NavBoxPortalServiceCostYear(double? amount = default(double?), string currency = default(string), IList<NavBoxPortalServiceCostMonth> months = default(IList<NavBoxPortalServiceCostMonth>), int? year = default(int?))
        {
            Amount = amount;
            Currency = currency;
            // Only the list reference is stored, so later changes to the caller's list show up
            // here. A null argument leaves Months null, not empty.
            Months = months;
            Year = year;
        }
        
        /// <summary>
        /// Amount is not computed from Months here, and the two can disagree.
        /// </summary>
        [JsonProperty(PropertyName = "Amount")]
        public double? Amount { get; set; }

        [JsonProperty(PropertyName = "Currency")]
        public string Currency { get; set; }

        [JsonProperty(PropertyName = "Months")]
        public IList<NavBoxPortalServiceCostMonth> Months { get; set; }

        [JsonProperty(PropertyName = "Year")]
        public int? Year { get; set; }

	}
}
