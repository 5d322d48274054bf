namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	/// <summary>
	/// Navigation system entry with its UserPermit kept as an opaque string.
	/// </summary>
	public class NavBoxPortalServiceNavSystem
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceNavSystem
        /// class
        /// </summary>
        public NavBoxPortalServiceNavSystem()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceNavSystem
        /// class
        /// </summary>
        public NavBoxPortalServiceNavSystem(int? id = default(int?), string name = default(string), string userPermit = default(string))
        {
            ID = id;
            Name = name;
            UserPermit = userPermit;
        }
        
        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "UserPermit")]
        public string UserPermit { get; set; }

	}
}
