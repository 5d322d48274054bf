/*
 * Records the latest state of one paper publication, made up of its name, its product and update
 * IDs and its last week and year, as nullable JSON fields bound by name through Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	public class NavBoxPortalServicePortfolioPaperPublications
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePortfolioPaperPublications class
        /// </summary>
        public NavBoxPortalServicePortfolioPaperPublications()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePortfolioPaperPublications class
        /// </summary>
        public NavBoxPortalServicePortfolioPaperPublications(int? lastNmWeek = default(int?), int? lastNmYear = default(int?), string name = default(string), string productID = default(string), int? updateID = default(int?))
        {
            LastNmWeek = lastNmWeek;
            LastNmYear = lastNmYear;
            Name = name;
            ProductID = productID;
            UpdateID = updateID;
        }
        
        /// <summary>
        /// This class uses LastNmWeek where NavBoxPortalServicePortfolioPaperChart uses
        /// LastNmNumber, so the key names differ between the two.
        /// </summary>
        [JsonProperty(PropertyName = "LastNmWeek")]
        public int? LastNmWeek { get; set; }

        [JsonProperty(PropertyName = "LastNmYear")]
        public int? LastNmYear { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// ProductID is a string, while UpdateID is an integer.
        /// </summary>
        [JsonProperty(PropertyName = "ProductID")]
        public string ProductID { get; set; }

        [JsonProperty(PropertyName = "UpdateID")]
        public int? UpdateID { get; set; }

	}
}
