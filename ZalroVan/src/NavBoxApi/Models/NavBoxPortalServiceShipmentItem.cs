using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains information about an item concerning a shipment.
    /// </summary>
    public partial class NavBoxPortalServiceShipmentItem
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceShipmentItem class.
        /// </summary>
        public NavBoxPortalServiceShipmentItem()
        {
            // Only CustomInit runs here, so every property stays null until set or deserialized.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceShipmentItem class.
        /// </summary>
        public NavBoxPortalServiceShipmentItem(string name = default(string), int? shipmentID = default(int?), string title = default(string), string type = default(string))
        {
            Name = name;
            // ShipmentID is meant to match the ID of the owning shipment, but nothing here
            // enforces that the two agree.
            ShipmentID = shipmentID;
            Title = title;
            // Type is free text as sent by the service, not an enum, so comparisons should not
            // assume a fixed casing or set of values.
            Type = type;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets the item file name - Path to the shipment item.
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets shipment ID foreign key
        /// </summary>
        [JsonProperty(PropertyName = "ShipmentID")]
        public int? ShipmentID { get; set; }

        /// <summary>
        /// Gets or sets item title.
        /// </summary>
        [JsonProperty(PropertyName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets item Type including File extension (e.g. PDF, XLS,
        /// TXT, ZIP).
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public string Type { get; set; }

    }
}
