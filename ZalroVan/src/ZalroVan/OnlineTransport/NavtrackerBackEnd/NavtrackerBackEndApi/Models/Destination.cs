using System;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Destination with an ETA and a stamp time; both times are nullable and independent of each
    /// other.
    /// </summary>
    public class Destination
    {
        public Destination()
        {
        }

        /// <summary>
        /// Any argument may be omitted; nothing checks how ETA relates to the time stamp.
        /// </summary>
        public Destination(DateTime? eta = default(DateTime?), string description = default(string), DateTime? timeStamp = default(DateTime?))
        {
            Eta = eta;
            Description = description;
            // DateTime carries no offset of its own, so its Kind decides how Json.NET writes the
            // zone.
            TimeStamp = timeStamp;
        }

        /// <summary>
        /// Gets or sets the eta.
        /// </summary>
        [JsonProperty(PropertyName = "eta")]
        public DateTime? Eta { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        [JsonProperty(PropertyName = "timeStamp")]
        public DateTime? TimeStamp { get; set; }
    }
}
