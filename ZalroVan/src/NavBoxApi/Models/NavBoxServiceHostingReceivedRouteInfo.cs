using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace NavBoxApi.Models
{
    /// <summary>
    /// Represents a received route.
    /// </summary>
    public partial class NavBoxServiceHostingReceivedRouteInfo
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxServiceHostingReceivedRouteInfo class.
        /// </summary>
        public NavBoxServiceHostingReceivedRouteInfo()
        {
            // Only CustomInit runs here, so every received-route field stays null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxServiceHostingReceivedRouteInfo class.
        /// </summary>
        public NavBoxServiceHostingReceivedRouteInfo(int? id = default(int?), string fileName = default(string), string description = default(string), System.DateTime? modifiedDate = default(System.DateTime?), System.DateTime? receivedDate = default(System.DateTime?), string fromVessel = default(string), string type = default(string))
        {
            // Every constructor argument defaults to null, so a route built with no arguments has
            // no ID, file name or dates.
            ID = id;
            FileName = fileName;
            Description = description;
            // ModifiedDate is the file timestamp in UTC, while ReceivedDate is when the service
            // took the route in; the two are different moments and should not be mixed.
            ModifiedDate = modifiedDate;
            ReceivedDate = receivedDate;
            // FromVessel is the sender's name as text, not an ID, so it need not match any vessel
            // record.
            FromVessel = fromVessel;
            Type = type;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets received route ID in the database
        /// </summary>
        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        /// <summary>
        /// Gets or sets name of the route file, without file path
        /// </summary>
        [JsonProperty(PropertyName = "FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the received route description. What was written in the form along with
        /// the received route
        /// </summary>
        [JsonProperty(PropertyName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets modified date of the received route, according to the file timestamp, in
        /// UTC-time.
        /// </summary>
        [JsonProperty(PropertyName = "ModifiedDate")]
        public System.DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets when the received route was received by the web service.
        /// </summary>
        [JsonProperty(PropertyName = "ReceivedDate")]
        public System.DateTime? ReceivedDate { get; set; }

        /// <summary>
        /// Gets or sets name of the vessel that sent the route.
        /// </summary>
        [JsonProperty(PropertyName = "FromVessel")]
        public string FromVessel { get; set; }

        /// <summary>
        /// Gets or sets type for the received route
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public string Type { get; set; }

    }
}
