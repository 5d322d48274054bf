namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A shipment as the back end sends it, with its items nested inside.
    /// </summary>
    public class ShipmentViewModel
    {
        /// <summary>Initializes a new instance of the ShipmentViewModel class.</summary>
        public ShipmentViewModel() { }
        /// <summary>Initializes a new instance of the ShipmentViewModel class.</summary>
        public ShipmentViewModel(int? id = default(int?), System.DateTime? sent = default(System.DateTime?), string carrier = default(string), string trackingLink = default(string), bool? canMarkOnBoard = default(bool?), IList<ShipmentItemViewModel> items = default(IList<ShipmentItemViewModel>))
        {
            // Id and Sent stay null when the JSON leaves them out. Callers must check HasValue
            // before reading them.
            Id = id;
            Sent = sent;
            Carrier = carrier;
            TrackingLink = trackingLink;
            CanMarkOnBoard = canMarkOnBoard;
            // The list is stored by reference. A null list and an empty list are different states,
            // and callers must handle both.
            Items = items;
        }

        /// <summary>Gets or sets the Id.</summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>Gets or sets the Sent.</summary>
        [JsonProperty(PropertyName = "sent")]
        public System.DateTime? Sent { get; set; }

        /// <summary>Gets or sets the Carrier.</summary>
        [JsonProperty(PropertyName = "carrier")]
        public string Carrier { get; set; }

        /// <summary>Gets or sets the TrackingLink.</summary>
        [JsonProperty(PropertyName = "trackingLink")]
        public string TrackingLink { get; set; }

        /// <summary>Gets or sets the CanMarkOnBoard.</summary>
        [JsonProperty(PropertyName = "canMarkOnBoard")]
        public bool? CanMarkOnBoard { get; set; }

        /// <summary>Gets or sets the Items.</summary>
        [JsonProperty(PropertyName = "items")]
        public IList<ShipmentItemViewModel> Items { get; set; }
    }
}
