namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Login request. It holds either a user name and password, or a refresh token, together with
    /// client information.
    /// </summary>
    public class TokenRequest
    {
        /// <summary>Initializes a new instance of the TokenRequest class.</summary>
        public TokenRequest() { }
        /// <summary>Initializes a new instance of the TokenRequest class.</summary>
        public TokenRequest(string userName = default(string), string password = default(string), string refreshToken = default(string), ClientInfo clientInfo = default(ClientInfo))
        {
            // The password is kept as a plain string in memory and is written into the JSON body
            // as it is.
            UserName = userName;
            Password = password;
            RefreshToken = refreshToken;
            ClientInfo = clientInfo;
        }

        /// <summary>Gets or sets the UserName.</summary>
        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        /// <summary>Gets or sets the Password.</summary>
        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        /// <summary>Gets or sets the RefreshToken.</summary>
        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken { get; set; }

        /// <summary>Gets or sets the ClientInfo.</summary>
        [JsonProperty(PropertyName = "clientInfo")]
        public ClientInfo ClientInfo { get; set; }
    }
}
