using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains all necessary information to use to apply as series of
    /// paper chart or publication corrections
    /// using the offline correcting mechanism in the Transport service.
    /// </summary>
    public partial class NavTrackerOfflineTransportPaperProductCorrectionInfos
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NavTrackerOfflineTransportPaperProductCorrectionInfos class.
        /// </summary>
        public NavTrackerOfflineTransportPaperProductCorrectionInfos()
        {
            // Only CustomInit runs here, so every product field stays null, Corrections included.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// NavTrackerOfflineTransportPaperProductCorrectionInfos class.
        /// </summary>
        public NavTrackerOfflineTransportPaperProductCorrectionInfos(string productId = default(string), System.DateTime? editionDate = default(System.DateTime?), int? productType = default(int?), IList<NavBoxPortalServiceCorrectionInfo> corrections = default(IList<NavBoxPortalServiceCorrectionInfo>))
        {
            // ProductId is a string, so product IDs are compared as text; "0123" and "123" are
            // different.
            ProductId = productId;
            // EditionDate is the edition these corrections apply to; corrections for another
            // edition should not be applied under it.
            EditionDate = editionDate;
            // ProductType is an int code; this class does not say which number means which product
            // kind.
            ProductType = productType;
            // Corrections is stored as the caller's list reference and may be null rather than
            // empty.
            Corrections = corrections;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets identifier for the product we are correcting, e.g. a publication or a
        /// chart.
        /// </summary>
        [JsonProperty(PropertyName = "ProductId")]
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets current product edition date that we are correcting to.
        /// </summary>
        [JsonProperty(PropertyName = "EditionDate")]
        public System.DateTime? EditionDate { get; set; }

        /// <summary>
        /// Gets or sets value indicating the type of product we are correcting.
        /// </summary>
        [JsonProperty(PropertyName = "ProductType")]
        public int? ProductType { get; set; }

        /// <summary>
        /// Gets or sets collection of corrections to apply to a specific product.
        /// </summary>
        [JsonProperty(PropertyName = "Corrections")]
        public IList<NavBoxPortalServiceCorrectionInfo> Corrections { get; set; }

    }
}
