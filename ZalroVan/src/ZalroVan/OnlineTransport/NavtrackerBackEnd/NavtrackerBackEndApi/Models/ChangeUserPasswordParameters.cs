/*
 * Holds the current and replacement password strings, sent under the JSON keys "oldPassword" and
 * "newPassword".
 */
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class ChangeUserPasswordParameters
    {
        public ChangeUserPasswordParameters()
        {
        }

        /// <summary>
        /// Neither value is checked here; null, empty or identical old and new strings are stored
        /// unchanged and left to whatever consumes the object.
        /// </summary>
        public ChangeUserPasswordParameters(string oldPassword = default(string), string newPassword = default(string))
        {
            OldPassword = oldPassword;
            NewPassword = newPassword;
        }

        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        [JsonProperty(PropertyName = "oldPassword")]
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        [JsonProperty(PropertyName = "newPassword")]
        public string NewPassword { get; set; }
    }
}
