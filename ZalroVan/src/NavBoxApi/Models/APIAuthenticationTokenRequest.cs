namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// This is the request body used to obtain an access token. Property names map to snake_case
    /// JSON keys.
    /// </summary>
    public class APIAuthenticationTokenRequest
    {
        /// <summary>
        /// Initializes a new instance of the APIAuthenticationTokenRequest
        /// class.
        /// </summary>
        public APIAuthenticationTokenRequest() { }

        /// <summary>
        /// Initializes a new instance of the APIAuthenticationTokenRequest
        /// class.
        /// </summary>
        public APIAuthenticationTokenRequest(string oemToken = default(string), string navboxToken = default(string), string clientHostname = default(string), string softwareName = default(string), string softwareVersion = default(string))
        {
            // Every argument defaults to null. Null fields are serialized according to the
            // serializer settings, so they may be sent as null.
            OemToken = oemToken;
            NavboxToken = navboxToken;
            ClientHostname = clientHostname;
            SoftwareName = softwareName;
            SoftwareVersion = softwareVersion;
        }

        /// <summary>
        /// Gets or sets the OEM's token.
        /// </summary>
        [JsonProperty(PropertyName = "oem_token")]
        public string OemToken { get; set; }

        /// <summary>
        /// Gets or sets the NavBox's token.
        /// </summary>
        [JsonProperty(PropertyName = "navbox_token")]
        public string NavboxToken { get; set; }

        /// <summary>
        /// Gets or sets the client PC hostname
        /// </summary>
        [JsonProperty(PropertyName = "client_hostname")]
        public string ClientHostname { get; set; }

        /// <summary>
        /// Gets or sets the client software name
        /// </summary>
        [JsonProperty(PropertyName = "software_name")]
        public string SoftwareName { get; set; }

        /// <summary>
        /// Gets or sets the client software version
        /// </summary>
        [JsonProperty(PropertyName = "software_version")]
        public string SoftwareVersion { get; set; }

    }
}
