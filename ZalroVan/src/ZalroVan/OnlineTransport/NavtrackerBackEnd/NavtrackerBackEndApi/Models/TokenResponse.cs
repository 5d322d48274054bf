namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Token data returned after a login or a token refresh.
    /// </summary>
    public class TokenResponse
    {
        /// <summary>Initializes a new instance of the TokenResponse class.</summary>
        public TokenResponse() { }
        /// <summary>Initializes a new instance of the TokenResponse class.</summary>
        public TokenResponse(string accessToken = default(string), string tokenType = default(string), int? expiresIn = default(int?), string refreshToken = default(string))
        {
            AccessToken = accessToken;
            TokenType = tokenType;
            // ExpiresIn is a nullable int. A missing value gives null here, not zero.
            ExpiresIn = expiresIn;
            RefreshToken = refreshToken;
        }

        /// <summary>Gets or sets the AccessToken.</summary>
        [JsonProperty(PropertyName = "accessToken")]
        public string AccessToken { get; set; }

        /// <summary>Gets or sets the TokenType.</summary>
        [JsonProperty(PropertyName = "tokenType")]
        public string TokenType { get; set; }

        /// <summary>Gets or sets the ExpiresIn.</summary>
        [JsonProperty(PropertyName = "expiresIn")]
        public int? ExpiresIn { get; set; }

        /// <summary>Gets or sets the RefreshToken.</summary>
        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken { get; set; }
    }
}
