using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains shipment, containing shipment items with tracking information.
    /// </summary>
    public partial class NavBoxPortalServiceShipment
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceShipment class.
        /// </summary>
        public NavBoxPortalServiceShipment()
        {
            // CustomInit runs last in every constructor, so a partial implementation can override
            // any value set before it; with no implementation the call compiles away.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceShipment class.
        /// </summary>
        public NavBoxPortalServiceShipment(bool? canMarkOnboard = default(bool?), string carrier = default(string), int? id = default(int?), IList<NavBoxPortalServiceShipmentItem> items = default(IList<NavBoxPortalServiceShipmentItem>), System.DateTime? sent = default(System.DateTime?), string trackingLink = default(string))
        {
            // Every argument is optional and nullable, so a shipment built with no arguments has
            // all properties null, including Items; callers should not assume an empty list.
            CanMarkOnboard = canMarkOnboard;
            Carrier = carrier;
            ID = id;
            // The list reference is stored as given, so later changes to the caller's list show
            // through this property.
            Items = items;
            // Sent is a nullable DateTime; a missing JSON value leaves it null rather than
            // DateTime.MinValue.
            Sent = sent;
            TrackingLink = trackingLink;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets indicates whether the shipment can be changed to Onboard status.
        /// </summary>
        [JsonProperty(PropertyName = "CanMarkOnboard")]
        public bool? CanMarkOnboard { get; set; }

        /// <summary>
        /// Gets or sets provides information about the Carrier service used.
        /// </summary>
        [JsonProperty(PropertyName = "Carrier")]
        public string Carrier { get; set; }

        /// <summary>
        /// Gets or sets provides the unique shipment ID
        /// </summary>
        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        /// <summary>
        /// Gets or sets collection of shipment items.
        /// </summary>
        [JsonProperty(PropertyName = "Items")]
        public IList<NavBoxPortalServiceShipmentItem> Items { get; set; }

        /// <summary>
        /// Gets or sets provides information about when the shipment was sent by
        /// the vessel.
        /// </summary>
        [JsonProperty(PropertyName = "Sent")]
        public System.DateTime? Sent { get; set; }

        /// <summary>
        /// Gets or sets provides information on where to track the shipment online.
        /// </summary>
        [JsonProperty(PropertyName = "TrackingLink")]
        public string TrackingLink { get; set; }

    }
}
