using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace NavBoxApi.Models
{
    /// <summary>
    /// Represents a read-only publication.
    /// </summary>
    public partial class NavBoxServiceHostingPublication
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingPublication
        /// class.
        /// </summary>
        public NavBoxServiceHostingPublication()
        {
            // Only CustomInit runs here, so every publication field stays null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingPublication
        /// class.
        /// </summary>
        public NavBoxServiceHostingPublication(string category = default(string), string subCategory = default(string), string code = default(string), string appendixFor = default(string), int? id = default(int?), string title = default(string), string key = default(string), bool? newEditionAvailable = default(bool?), System.DateTime? editionDate = default(System.DateTime?), string thumbnail = default(string))
        {
            Category = category;
            SubCategory = subCategory;
            Code = code;
            // AppendixFor may be an empty string as well as null; both mean the publication is not
            // an appendix.
            AppendixFor = appendixFor;
            // Id is the database identifier, separate from Code, so lookups must use the right
            // one.
            Id = id;
            Title = title;
            // Key is only valid for a decrypted publication, so it must not be relied on
            // otherwise.
            Key = key;
            NewEditionAvailable = newEditionAvailable;
            EditionDate = editionDate;
            Thumbnail = thumbnail;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets category of publication.
        /// </summary>
        [JsonProperty(PropertyName = "Category")]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets subcategory of publication.
        /// </summary>
        [JsonProperty(PropertyName = "SubCategory")]
        public string SubCategory { get; set; }

        /// <summary>
        /// Gets or sets Id/code of publication.
        /// </summary>
        [JsonProperty(PropertyName = "Code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets contains the text with publication code that this publication is an
        /// appendix for. May be an empty string.
        /// </summary>
        [JsonProperty(PropertyName = "AppendixFor")]
        public string AppendixFor { get; set; }

        /// <summary>
        /// Gets or sets publication Id in database (UserDevicePublication)
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets publication Title.
        /// </summary>
        [JsonProperty(PropertyName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets publication Key. This is only valid if the publication is
        /// decrypted.
        /// </summary>
        [JsonProperty(PropertyName = "Key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets indicates if a newer edition is available.
        /// </summary>
        [JsonProperty(PropertyName = "NewEditionAvailable")]
        public bool? NewEditionAvailable { get; set; }

        /// <summary>
        /// Gets or sets edition date of the Publication.
        /// </summary>
        [JsonProperty(PropertyName = "EditionDate")]
        public System.DateTime? EditionDate { get; set; }

        /// <summary>
        /// Thumbnail is kept as a string; this class does not define its format.
        /// </summary>
        [JsonProperty(PropertyName = "Thumbnail")]
        public string Thumbnail { get; set; }

    }
}
