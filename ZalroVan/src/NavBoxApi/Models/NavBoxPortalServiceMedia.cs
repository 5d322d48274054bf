namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	/// <summary>
	/// Media descriptor with a numeric ID plus display name and description.
	/// </summary>
	public class NavBoxPortalServiceMedia
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceMedia class
        /// </summary>
        public NavBoxPortalServiceMedia()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceMedia class
        /// </summary>
        public NavBoxPortalServiceMedia(string description = default(string), int? id = default(int?), string name = default(string))
        {
            Description = description;
            ID = id;
            Name = name;
        }
        
        [JsonProperty(PropertyName = "Description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

	}
}
