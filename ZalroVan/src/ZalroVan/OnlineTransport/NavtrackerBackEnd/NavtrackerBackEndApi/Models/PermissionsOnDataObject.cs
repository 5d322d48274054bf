namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Who may see and edit a user object.
    /// </summary>
    public class PermissionsOnDataObject
    {
        /// <summary>Initializes a new instance of the PermissionsOnDataObject class.</summary>
        public PermissionsOnDataObject() { }

        /// <summary>Initializes a new instance of the PermissionsOnDataObject class.</summary>
        public PermissionsOnDataObject(PermissionsInfo usersCustomersPermissions = default(PermissionsInfo))
        {
            UsersCustomersPermissions = usersCustomersPermissions;
        }

        [JsonProperty(PropertyName = "usersCustomersPermissions")]
        public PermissionsInfo UsersCustomersPermissions { get; set; }
    }
}
