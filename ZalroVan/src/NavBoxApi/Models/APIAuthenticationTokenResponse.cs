namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Linq;

    /// <summary>
    /// This holds the token service response. ExpiresIn is relative to when the response was sent,
    /// not an absolute time.
    /// </summary>
    public class APIAuthenticationTokenResponse
    {
        /// <summary>
        /// Initializes a new instance of the APIAuthenticationTokenResponse
        /// class.
        /// </summary>
        public APIAuthenticationTokenResponse() { }

        /// <summary>
        /// Initializes a new instance of the APIAuthenticationTokenResponse
        /// class.
        /// </summary>
        public APIAuthenticationTokenResponse(string accessToken = default(string), int? expiresIn = default(int?))
        {
            // ExpiresIn is a count of seconds. For example, 3600 means the token expires about an
            // hour after the response, allowing for clock differences.
            AccessToken = accessToken;
            ExpiresIn = expiresIn;
        }

        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets expiration date of access token in seconds. This value
        /// is calculated estimated expiration time from the time when this
        /// response is sent to the client. There might be small differences in
        /// the local time.
        /// </summary>
        [JsonProperty(PropertyName = "expires_in")]
        public int? ExpiresIn { get; set; }

    }
}
