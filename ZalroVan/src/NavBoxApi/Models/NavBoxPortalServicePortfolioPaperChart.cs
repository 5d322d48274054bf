/*
 * Records the latest state of one paper chart, made up of its name, its last NmNumber and year and
 * its last update date, as nullable JSON fields bound by name through Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServicePortfolioPaperChart
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePortfolioPaperChart class
        /// </summary>
        public NavBoxPortalServicePortfolioPaperChart()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePortfolioPaperChart class
        /// </summary>
        public NavBoxPortalServicePortfolioPaperChart(int? lastNmNumber = default(int?), int? lastNmYear = default(int?), DateTime? lastUpdateDate = default(DateTime?), string name = default(string))
        {
            LastNmNumber = lastNmNumber;
            LastNmYear = lastNmYear;
            LastUpdateDate = lastUpdateDate;
            Name = name;
        }
        
        /// <summary>
        /// LastNmNumber and LastNmYear are separate nullable ints, so one can be present while the
        /// other is null.
        /// </summary>
        [JsonProperty(PropertyName = "LastNmNumber")]
        public int? LastNmNumber { get; set; }

        [JsonProperty(PropertyName = "LastNmYear")]
        public int? LastNmYear { get; set; }

        /// <summary>
        /// LastUpdateDate is not derived from the two fields above.
        /// </summary>
        [JsonProperty(PropertyName = "LastUpdateDate")]
        public DateTime? LastUpdateDate { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

	}
}
