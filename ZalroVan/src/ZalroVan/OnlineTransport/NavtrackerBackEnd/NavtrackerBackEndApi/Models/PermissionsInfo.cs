namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Permissions granted and withdrawn, each by user or customer id.
    /// </summary>
    public class PermissionsInfo
    {
        /// <summary>Initializes a new instance of the PermissionsInfo class.</summary>
        public PermissionsInfo() { }

        /// <summary>Initializes a new instance of the PermissionsInfo class.</summary>
        public PermissionsInfo(IList<GrantedPermissionItem> grantedPermissions = default(IList<GrantedPermissionItem>), IList<DeletedPermissionItem> deletedPermissions = default(IList<DeletedPermissionItem>))
        {
            GrantedPermissions = grantedPermissions;
            DeletedPermissions = deletedPermissions;
        }

        [JsonProperty(PropertyName = "grantedPermissions")]
        public IList<GrantedPermissionItem> GrantedPermissions { get; set; }

        [JsonProperty(PropertyName = "deletedPermissions")]
        public IList<DeletedPermissionItem> DeletedPermissions { get; set; }
    }
}
