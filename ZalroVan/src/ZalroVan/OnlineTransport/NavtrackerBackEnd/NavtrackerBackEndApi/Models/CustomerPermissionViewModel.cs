namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Permissions of a user for one customer and its vessels. The permission names are kept by
    /// the base class.
    /// </summary>
    public class CustomerPermissionViewModel : PermissionViewModel
    {
        /// <summary>Initializes a new instance of the CustomerPermissionViewModel class.</summary>
        public CustomerPermissionViewModel() { }

        /// <summary>Initializes a new instance of the CustomerPermissionViewModel class.</summary>
        public CustomerPermissionViewModel(IList<string> permissions = default(IList<string>), int? customerId = default(int?), string customerName = default(string), bool canEditUsers = default(bool), IList<VesselPermissionViewModel> vesselPermissions = default(IList<VesselPermissionViewModel>))
            : base(permissions)
        {
            CustomerId = customerId;
            CustomerName = customerName;
            CanEditUsers = canEditUsers;
            VesselPermissions = vesselPermissions;
        }

        [JsonProperty(PropertyName = "customerId")]
        public int? CustomerId { get; set; }

        [JsonProperty(PropertyName = "customerName")]
        public string CustomerName { get; set; }

        [JsonProperty(PropertyName = "canEditUsers")]
        public bool CanEditUsers { get; set; }

        [JsonProperty(PropertyName = "vesselPermissions")]
        public IList<VesselPermissionViewModel> VesselPermissions { get; set; }
    }
}
