using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This object contains information about a specific file on a Voyage or Service
    /// Package CD.
    /// This information should allow NavBox Client to figure out what the file is, and
    /// determine whether it has been changed.
    /// </summary>
    public partial class NavBoxServiceHostingTelrovelFileInfo
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingTelrovelFileInfo
        /// class.
        /// </summary>
        public NavBoxServiceHostingTelrovelFileInfo()
        {
            // Only CustomInit runs here, so Name, Size and ModifiedDate stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingTelrovelFileInfo
        /// class.
        /// </summary>
        public NavBoxServiceHostingTelrovelFileInfo(string name = default(string), int? size = default(int?), System.DateTime? modifiedDate = default(System.DateTime?))
        {
            Name = name;
            // Size is an int of bytes, so it cannot hold files of 2 GiB or more.
            Size = size;
            // Name, Size and ModifiedDate together are what change detection compares, so all
            // three should be filled to detect an edited file.
            ModifiedDate = modifiedDate;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets filename of the file without path
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets filesize in bytes of the file
        /// </summary>
        [JsonProperty(PropertyName = "Size")]
        public int? Size { get; set; }

        /// <summary>
        /// Gets or sets modified date of the file according to the file timestamp. The
        /// timestamp is relative to UTC day time, it converted to local time in
        /// the response.
        /// </summary>
        [JsonProperty(PropertyName = "ModifiedDate")]
        public System.DateTime? ModifiedDate { get; set; }

    }
}
