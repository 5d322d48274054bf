using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Create user request
    /// </summary>
    public partial class CreateUserRequest
    {
        /// <summary>
        /// Initializes a new instance of the CreateUserRequest class.
        /// </summary>
        public CreateUserRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CreateUserRequest class.
        /// </summary>
        public CreateUserRequest(int? customerId = default(int?), string eMail = default(string), string fullName = default(string))
        {
            // Every field is optional here, so which ones the server requires is not enforced on
            // the client.
            CustomerId = customerId;
            EMail = eMail;
            FullName = fullName;
        }

        /// <summary>
        /// Gets or sets customer ID
        /// </summary>
        [JsonProperty(PropertyName = "customerId")]
        public int? CustomerId { get; set; }

        /// <summary>
        /// Gets or sets user email
        /// </summary>
        [JsonProperty(PropertyName = "eMail")]
        public string EMail { get; set; }

        /// <summary>
        /// Gets or sets full name
        /// </summary>
        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }
    }
}
