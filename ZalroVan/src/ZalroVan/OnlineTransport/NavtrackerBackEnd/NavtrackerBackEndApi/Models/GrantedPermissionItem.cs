using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Grants a permission by id, with an optional edit flag.
    /// </summary>
    public class GrantedPermissionItem
    {
        public GrantedPermissionItem()
        {
        }

        /// <summary>
        /// An omitted edit flag stays null, which is distinct from false.
        /// </summary>
        public GrantedPermissionItem(int? id = default(int?), bool? isCanEdit = default(bool?))
        {
            Id = id;
            // Serialized under "isCanEdit"; renaming the property is safe only while this
            // attribute name stays the same.
            IsCanEdit = isCanEdit;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is can edit.
        /// </summary>
        [JsonProperty(PropertyName = "isCanEdit")]
        public bool? IsCanEdit { get; set; }
    }
}
