using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// Brief information about a NavBox client user, mainly IDs
    /// </summary>
    public partial class NavBoxServiceHostingVesselIDInfo
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingVesselIDInfo
        /// class.
        /// </summary>
        public NavBoxServiceHostingVesselIDInfo()
        {
            // Only CustomInit runs here, so ID and Name stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingVesselIDInfo
        /// class.
        /// </summary>
        public NavBoxServiceHostingVesselIDInfo(int? id = default(int?), string name = default(string))
        {
            // Both values are stored as given, with no check that the ID matches the name.
            ID = id;
            Name = name;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets vessel id
        /// </summary>
        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        /// <summary>
        /// Gets or sets name
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

    }
}
