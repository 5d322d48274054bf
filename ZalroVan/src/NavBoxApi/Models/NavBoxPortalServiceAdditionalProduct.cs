namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Describes one licensed product: its expiry, group, identifiers, whether it is renewable, and
    /// a coarse type. The JSON keys use PascalCase, unlike the snake_case of the other models, so
    /// property renames must keep the attribute names.
    /// </summary>
    public class NavBoxPortalServiceAdditionalProduct
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceAdditionalProduct class.
        /// </summary>
        public NavBoxPortalServiceAdditionalProduct() { }

        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceAdditionalProduct class.
        /// </summary>
        public NavBoxPortalServiceAdditionalProduct(System.DateTime? expiryDate = default(System.DateTime?), string group = default(string), string name = default(string), string productId = default(string), int? productTypeId = default(int?), bool? renewable = default(bool?), string type = default(string))
        {
            // All fields are optional. A null ExpiryDate means the service sent no expiry, not
            // that the licence never expires. A null Renewable must not be treated as false
            // without checking what the service means.
            ExpiryDate = expiryDate;
            Group = group;
            Name = name;
            ProductId = productId;
            ProductTypeId = productTypeId;
            Renewable = renewable;
            Type = type;
        }

        /// <summary>
        /// Gets or sets expiry date of the license. This information is not
        /// holded in the license file. The expiration date is stored together
        /// with the license object within the navtracker
        /// </summary>
        [JsonProperty(PropertyName = "ExpiryDate")]
        public System.DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets to which group the license belongs (might help to
        /// manage licensing info easily
        /// </summary>
        [JsonProperty(PropertyName = "Group")]
        public string Group { get; set; }

        /// <summary>
        /// Gets or sets name of the license type
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets product identifier (primary key within the portal)
        /// </summary>
        [JsonProperty(PropertyName = "ProductId")]
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets name of the license type
        /// </summary>
        [JsonProperty(PropertyName = "ProductTypeId")]
        public int? ProductTypeId { get; set; }

        /// <summary>
        /// Gets or sets indicates if the license is renewable
        /// </summary>
        [JsonProperty(PropertyName = "Renewable")]
        public bool? Renewable { get; set; }

        /// <summary>
        /// Gets or sets coarse product description e.g. “Chart”.
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public string Type { get; set; }

    }
}
