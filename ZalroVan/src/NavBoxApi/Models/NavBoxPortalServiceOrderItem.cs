/*
 * Describes one line of an order, made up of its amount, licence duration, names and type strings,
 * as nullable JSON fields bound by name through Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServiceOrderItem
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceOrderItem
        /// class
        /// </summary>
        public NavBoxPortalServiceOrderItem()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceOrderItem
        /// class
        /// </summary>
        public NavBoxPortalServiceOrderItem(double? amount = default(double?), int? licenseDuration = default(int?), string name = default(string), string productType = default(string), string title = default(string), string type = default(string))
        {
            Amount = amount;
            LicenseDuration = licenseDuration;
            Name = name;
            ProductType = productType;
            Title = title;
            Type = type;
        }
        
        /// <summary>
        /// Amount is a double, so sums of amounts can carry binary rounding. For example, 0.1 + 0.2
        /// gives 0.30000000000000004.
        /// </summary>
        [JsonProperty(PropertyName = "Amount")]
        public double? Amount { get; set; }

        /// <summary>
        /// LicenseDuration is a bare integer, and this class fixes no unit for it.
        /// </summary>
        [JsonProperty(PropertyName = "LicenseDuration")]
        public int? LicenseDuration { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "ProductType")]
        public string ProductType { get; set; }

        [JsonProperty(PropertyName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Type and ProductType are separate strings, and neither is derived from the other.
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public string Type { get; set; }

	}
}
