/*
 * Wraps a single nullable integer id, written to JSON as "id"; a null id stays distinct from zero.
 */
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class DeletedPermissionItem
    {
        public DeletedPermissionItem()
        {
        }

        /// <summary>
        /// Passing no argument gives the same state as the parameterless constructor.
        /// </summary>
        public DeletedPermissionItem(int? id = default(int?))
        {
            Id = id;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }
    }
}
