using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// Contains ECDIS display name and name.
    /// </summary>
    public partial class NavBoxServiceHostingConnectedECDIS
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingConnectedECDIS
        /// class.
        /// </summary>
        public NavBoxServiceHostingConnectedECDIS()
        {
            // Only CustomInit runs here, so Model and Name stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingConnectedECDIS
        /// class.
        /// </summary>
        public NavBoxServiceHostingConnectedECDIS(string model = default(string), string name = default(string))
        {
            // Both values are stored as given; neither is checked for null or empty.
            Model = model;
            Name = name;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets model name of the connected ECDIS.
        /// </summary>
        [JsonProperty(PropertyName = "Model")]
        public string Model { get; set; }

        /// <summary>
        /// Gets or sets name of the connected ECDIS.
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

    }
}
