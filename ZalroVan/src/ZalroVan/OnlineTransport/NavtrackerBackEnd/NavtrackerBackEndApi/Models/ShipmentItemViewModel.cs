namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// One line item of a shipment. It points back to its parent shipment through ShipmentId.
    /// </summary>
    public class ShipmentItemViewModel
    {
        /// <summary>Initializes a new instance of the ShipmentItemViewModel class.</summary>
        public ShipmentItemViewModel() { }
        /// <summary>Initializes a new instance of the ShipmentItemViewModel class.</summary>
        public ShipmentItemViewModel(int? shipmentId = default(int?), string type = default(string), string name = default(string), string title = default(string))
        {
            // ShipmentId is nullable, so an item sent without it keeps no link to its shipment.
            ShipmentId = shipmentId;
            Type = type;
            Name = name;
            Title = title;
        }

        /// <summary>Gets or sets the ShipmentId.</summary>
        [JsonProperty(PropertyName = "shipmentId")]
        public int? ShipmentId { get; set; }

        /// <summary>Gets or sets the Type.</summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>Gets or sets the Name.</summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the Title.</summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
    }
}
