using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Describes the calling client; every value is a free-form string that stays null unless it is
    /// set.
    /// </summary>
    public class ClientInfo
    {
        public ClientInfo()
        {
        }

        /// <summary>
        /// All arguments are optional; any omitted value is sent as null in the JSON.
        /// </summary>
        public ClientInfo(string softwareName = default(string), string softwareVersion = default(string), string device = default(string), string operationalSystemVersion = default(string), string hostName = default(string))
        {
            SoftwareName = softwareName;
            SoftwareVersion = softwareVersion;
            Device = device;
            // The value is held as a string and is not parsed into a version object.
            OperationalSystemVersion = operationalSystemVersion;
            // Serialized as "hostName", with a capital N, unlike the "hostname" key used by the
            // other models.
            HostName = hostName;
        }

        /// <summary>
        /// Gets or sets the software name.
        /// </summary>
        [JsonProperty(PropertyName = "softwareName")]
        public string SoftwareName { get; set; }

        /// <summary>
        /// Gets or sets the software version.
        /// </summary>
        [JsonProperty(PropertyName = "softwareVersion")]
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        [JsonProperty(PropertyName = "device")]
        public string Device { get; set; }

        /// <summary>
        /// Gets or sets the operational system version.
        /// </summary>
        [JsonProperty(PropertyName = "operationalSystemVersion")]
        public string OperationalSystemVersion { get; set; }

        /// <summary>
        /// Gets or sets the host name.
        /// </summary>
        [JsonProperty(PropertyName = "hostName")]
        public string HostName { get; set; }
    }
}
