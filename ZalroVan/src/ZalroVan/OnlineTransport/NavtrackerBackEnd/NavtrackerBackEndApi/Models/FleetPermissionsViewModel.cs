/*
 * Maps string keys to lists of nullable integers; Json.NET writes it as a JSON object under
 * "permissions" whose member names are the dictionary keys, for example
 * {"permissions":{"a":[1,2]}}.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class FleetPermissionsViewModel
    {
        public FleetPermissionsViewModel()
        {
        }

        public FleetPermissionsViewModel(IDictionary<string, IList<int?>> permissions = default(IDictionary<string, IList<int?>>))
        {
            Permissions = permissions;
        }

        /// <summary>
        /// Gets or sets the permissions.
        /// </summary>
        [JsonProperty(PropertyName = "permissions")]
        public IDictionary<string, IList<int?>> Permissions { get; set; }
    }
}
