using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Tracking device summary; the status is a free-form string rather than an enum.
    /// </summary>
    public class NavBoxDetailsViewModel
    {
        public NavBoxDetailsViewModel()
        {
        }

        /// <summary>
        /// Every argument is optional; omitted values serialize as null.
        /// </summary>
        public NavBoxDetailsViewModel(int? id = default(int?), string serialNumber = default(string), string softwareVersion = default(string), string status = default(string))
        {
            Id = id;
            SerialNumber = serialNumber;
            SoftwareVersion = softwareVersion;
            // Stored as text exactly as received, so comparisons depend on the exact string.
            Status = status;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        [JsonProperty(PropertyName = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the software version.
        /// </summary>
        [JsonProperty(PropertyName = "softwareVersion")]
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
