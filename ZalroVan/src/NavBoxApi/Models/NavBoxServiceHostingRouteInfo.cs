using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace NavBoxApi.Models
{
    /// <summary>
    /// Provides information about a route.
    /// </summary>
    public partial class NavBoxServiceHostingRouteInfo
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingRouteInfo
        /// class.
        /// </summary>
        public NavBoxServiceHostingRouteInfo()
        {
            // Only CustomInit runs here, so Name, Size and ModifiedDate stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingRouteInfo
        /// class.
        /// </summary>
        public NavBoxServiceHostingRouteInfo(string name = default(string), int? size = default(int?), System.DateTime? modifiedDate = default(System.DateTime?))
        {
            Name = name;
            // Size is an int of bytes, so route files of 2 GiB or more cannot be represented.
            Size = size;
            // This ModifiedDate is converted to local time, unlike the UTC date on received
            // routes, so the two cannot be compared directly.
            ModifiedDate = modifiedDate;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets filename of the route
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets filesize in bytes of the route file
        /// </summary>
        [JsonProperty(PropertyName = "Size")]
        public int? Size { get; set; }

        /// <summary>
        /// Gets or sets modified date of the route, according to the file timestamp, converted
        /// to local time.
        /// </summary>
        [JsonProperty(PropertyName = "ModifiedDate")]
        public System.DateTime? ModifiedDate { get; set; }

    }
}
