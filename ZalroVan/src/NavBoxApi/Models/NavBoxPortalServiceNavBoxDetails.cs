/*
 * Describes one NavBox unit by its ID, serial number, software version and status, each bound to
 * the identically named JSON key for Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	public class NavBoxPortalServiceNavBoxDetails
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceNavBoxDetails
        /// class
        /// </summary>
        public NavBoxPortalServiceNavBoxDetails()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceNavBoxDetails
        /// class
        /// </summary>
        public NavBoxPortalServiceNavBoxDetails(int? id = default(int?), string serialNumber = default(string), string softwareVersion = default(string), string status = default(string))
        {
            ID = id;
            SerialNumber = serialNumber;
            SoftwareVersion = softwareVersion;
            Status = status;
        }
        
        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        [JsonProperty(PropertyName = "SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// SoftwareVersion is kept as text, so ordering versions by string comparison is lexical.
        /// For example, "10.0" sorts before "9.0".
        /// </summary>
        [JsonProperty(PropertyName = "SoftwareVersion")]
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// Status is text here, not the integer code used by NavBoxPortalServiceOrder, so
        /// comparisons against it must be string-based.
        /// </summary>
        [JsonProperty(PropertyName = "Status")]
        public string Status { get; set; }

	}
}
