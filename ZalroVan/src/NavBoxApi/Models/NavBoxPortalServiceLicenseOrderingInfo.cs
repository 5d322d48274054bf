/*
 * Carries one licence-ordering entry, made up of a cell name, an ordering period and a product
 * type, as JSON fields of the same names through Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	public class NavBoxPortalServiceLicenseOrderingInfo
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceLicenseOrderingInfo class
        /// </summary>
        public NavBoxPortalServiceLicenseOrderingInfo()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceLicenseOrderingInfo class
        /// </summary>
        public NavBoxPortalServiceLicenseOrderingInfo(string cellName = default(string), int? orderingPeriodInMonth = default(int?), string productType = default(string))
        {
            CellName = cellName;
            OrderingPeriodInMonth = orderingPeriodInMonth;
            ProductType = productType;
        }
        
        [JsonProperty(PropertyName = "CellName")]
        public string CellName { get; set; }

        /// <summary>
        /// OrderingPeriodInMonth is a plain nullable count, and zero or negative values are not
        /// rejected.
        /// </summary>
        [JsonProperty(PropertyName = "OrderingPeriodInMonth")]
        public int? OrderingPeriodInMonth { get; set; }

        /// <summary>
        /// ProductType is a string in this class, unlike the integer ProductType of
        /// NavBoxPortalServiceEditedPaperPortfolioItem.
        /// </summary>
        [JsonProperty(PropertyName = "ProductType")]
        public string ProductType { get; set; }

	}
}
