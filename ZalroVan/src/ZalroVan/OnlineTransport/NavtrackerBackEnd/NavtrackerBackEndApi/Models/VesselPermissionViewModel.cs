namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// Permissions for one vessel. The permission names are stored by the base class.
    /// </summary>
    public class VesselPermissionViewModel : PermissionViewModel
    {
        /// <summary>Initializes a new instance of the VesselPermissionViewModel class.</summary>
        public VesselPermissionViewModel() { }
        /// <summary>Initializes a new instance of the VesselPermissionViewModel class.</summary>
        public VesselPermissionViewModel(int? vesselId = default(int?), string vesselName = default(string), IList<string> permissions = default(IList<string>))
            : base(permissions)
        {
            // The permissions list is passed to the base constructor before these fields are set.
            VesselId = vesselId;
            VesselName = vesselName;
        }

        /// <summary>Gets or sets the VesselId.</summary>
        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        /// <summary>Gets or sets the VesselName.</summary>
        [JsonProperty(PropertyName = "vesselName")]
        public string VesselName { get; set; }
    }
}
