using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// Contains backup ECDIS connection parameters. Used to setup an
    /// additional connection on a different COM port.
    /// </summary>
    public partial class NavBoxServiceHostingECDISParameters
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingECDISParameters
        /// class.
        /// </summary>
        public NavBoxServiceHostingECDISParameters()
        {
            // Only CustomInit runs here, so all connection settings stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingECDISParameters
        /// class.
        /// </summary>
        public NavBoxServiceHostingECDISParameters(string address = default(string), string securityAddress = default(string), string accessCode = default(string), string serial = default(string), string routeFormat = default(string))
        {
            // Address and SecurityAddress are separate port addresses for two different connected
            // computers and should not be swapped.
            Address = address;
            SecurityAddress = securityAddress;
            // AccessCode depends on Serial, so changing one without the other can leave the pair
            // inconsistent.
            AccessCode = accessCode;
            Serial = serial;
            // RouteFormat names the route file type the connected display expects; a value it does
            // not accept makes route transfer over this connection unusable.
            RouteFormat = routeFormat;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets com port address used for connecting an additional ECDIS
        /// computer.
        /// </summary>
        [JsonProperty(PropertyName = "Address")]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets com port address used for connecting an additional Track and Trail
        /// computer.
        /// </summary>
        [JsonProperty(PropertyName = "SecurityAddress")]
        public string SecurityAddress { get; set; }

        /// <summary>
        /// Gets or sets access code used on the additional connection.
        /// </summary>
        [JsonProperty(PropertyName = "AccessCode")]
        public string AccessCode { get; set; }

        /// <summary>
        /// Gets or sets serial number of the NavBox computer used for the connection, it
        /// is used to determine the access code
        /// </summary>
        [JsonProperty(PropertyName = "Serial")]
        public string Serial { get; set; }

        /// <summary>
        /// Gets or sets route file format used for the connection.
        /// This is what type of route the ECDIS expects when retrieving routes
        /// over the additional connection. WP113 for baisc Sperry connections.
        /// </summary>
        [JsonProperty(PropertyName = "RouteFormat")]
        public string RouteFormat { get; set; }

    }
}
