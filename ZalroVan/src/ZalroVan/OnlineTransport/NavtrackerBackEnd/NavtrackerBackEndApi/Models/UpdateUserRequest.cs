namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Request to change a user's details and their customer permissions.
    /// </summary>
    public class UpdateUserRequest
    {
        /// <summary>Initializes a new instance of the UpdateUserRequest class.</summary>
        public UpdateUserRequest() { }
        /// <summary>Initializes a new instance of the UpdateUserRequest class.</summary>
        public UpdateUserRequest(int? userId = default(int?), int? customerId = default(int?), string eMail = default(string), string fullName = default(string), IList<CustomerPermissionViewModel> customerPermissions = default(IList<CustomerPermissionViewModel>))
        {
            UserId = userId;
            CustomerId = customerId;
            EMail = eMail;
            FullName = fullName;
            // The permission list is sent as given. An empty list and a null list may mean
            // different things to the back end.
            CustomerPermissions = customerPermissions;
        }

        /// <summary>Gets or sets the UserId.</summary>
        [JsonProperty(PropertyName = "userId")]
        public int? UserId { get; set; }

        /// <summary>Gets or sets the CustomerId.</summary>
        [JsonProperty(PropertyName = "customerId")]
        public int? CustomerId { get; set; }

        /// <summary>Gets or sets the EMail.</summary>
        [JsonProperty(PropertyName = "eMail")]
        public string EMail { get; set; }

        /// <summary>Gets or sets the FullName.</summary>
        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }

        /// <summary>Gets or sets the CustomerPermissions.</summary>
        [JsonProperty(PropertyName = "customerPermissions")]
        public IList<CustomerPermissionViewModel> CustomerPermissions { get; set; }
    }
}
