/*
 * Describes one paper portfolio item for JSON exchange with Newtonsoft.Json, each property bound
 * to the identically spelled key. Every field is nullable, so a key missing from the JSON leaves
 * its property null. The parameterless constructor serves deserialization, and the second
 * constructor fills any chosen subset of fields.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServiceEditedPaperPortfolioItem
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceEditedPaperPortfolioItem class
        /// </summary>
        public NavBoxPortalServiceEditedPaperPortfolioItem()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceEditedPaperPortfolioItem class
        /// </summary>
        public NavBoxPortalServiceEditedPaperPortfolioItem(DateTime? editionDate = default(DateTime?), int? initialCorrectionWeek = default(int?), int? initialCorrectionYear = default(int?), bool? isCancelled = default(bool?), DateTime? onBoardTime = default(DateTime?), int? paperProductTypeId = default(int?), string productId = default(string), int? productType = default(int?), DateTime? shippedOn = default(DateTime?), int? status = default(int?))
        {
            // Values are copied in as given, with no validation, so an inconsistent combination
            // such as a ShippedOn earlier than EditionDate is kept as is.
            EditionDate = editionDate;
            InitialCorrectionWeek = initialCorrectionWeek;
            InitialCorrectionYear = initialCorrectionYear;
            IsCancelled = isCancelled;
            OnBoardTime = onBoardTime;
            PaperProductTypeId = paperProductTypeId;
            ProductId = productId;
            ProductType = productType;
            ShippedOn = shippedOn;
            Status = status;
        }
        
        [JsonProperty(PropertyName = "EditionDate")]
        public DateTime? EditionDate { get; set; }

        /// <summary>
        /// InitialCorrectionWeek and InitialCorrectionYear are plain integers with no range check
        /// on either one.
        /// </summary>
        [JsonProperty(PropertyName = "InitialCorrectionWeek")]
        public int? InitialCorrectionWeek { get; set; }

        [JsonProperty(PropertyName = "InitialCorrectionYear")]
        public int? InitialCorrectionYear { get; set; }

        [JsonProperty(PropertyName = "IsCancelled")]
        public bool? IsCancelled { get; set; }

        [JsonProperty(PropertyName = "OnBoardTime")]
        public DateTime? OnBoardTime { get; set; }

        /// <summary>
        /// PaperProductTypeId and ProductType are separate integers, and neither is checked against
        /// the other.
        /// </summary>
        [JsonProperty(PropertyName = "PaperProductTypeId")]
        public int? PaperProductTypeId { get; set; }

        [JsonProperty(PropertyName = "ProductId")]
        public string ProductId { get; set; }

        /// <summary>
        /// ProductType is an int here, while the ProductType of NavBoxPortalServiceOrderItem and
        /// NavBoxPortalServiceLicenseOrderingInfo is a string.
        /// </summary>
        [JsonProperty(PropertyName = "ProductType")]
        public int? ProductType { get; set; }

        [JsonProperty(PropertyName = "ShippedOn")]
        public DateTime? ShippedOn { get; set; }

        /// <summary>
        /// Status is a raw integer code, and this class gives it no meaning.
        /// </summary>
        [JsonProperty(PropertyName = "Status")]
        public int? Status { get; set; }

	}
}
