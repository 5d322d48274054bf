/*
 * Holds one correction record that is sent and received as JSON through Newtonsoft.Json. Each
 * property is tied by its JsonProperty attribute to a JSON key spelled the same way, so renaming a
 * property leaves the wire format unchanged. The parameterless constructor leaves every property
 * null for the deserializer to fill in. The second constructor lets callers set any subset of
 * fields, and any argument left out stays null.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServiceCorrectionInfo
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceCorrectionInfo class
        /// </summary>
        public NavBoxPortalServiceCorrectionInfo()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceCorrectionInfo class
        /// </summary>
        public NavBoxPortalServiceCorrectionInfo(DateTime? dateApplied = default(DateTime?), bool? isCancelled = default(bool?), int? nmNumber = default(int?), int? publicationWeekNumber = default(int?), int? publicationYear = default(int?), string type = default(string), int? year = default(int?))
        {
            // Each argument is stored exactly as given, with no range check and no check of the
            // week and year fields against each other.
            DateApplied = dateApplied;
            IsCancelled = isCancelled;
            NmNumber = nmNumber;
            PublicationWeekNumber = publicationWeekNumber;
            PublicationYear = publicationYear;
            Type = type;
            Year = year;
        }
        
        [JsonProperty(PropertyName = "DateApplied")]
        public DateTime? DateApplied { get; set; }

        [JsonProperty(PropertyName = "IsCancelled")]
        public bool? IsCancelled { get; set; }

        [JsonProperty(PropertyName = "NmNumber")]
        public int? NmNumber { get; set; }

        [JsonProperty(PropertyName = "PublicationWeekNumber")]
        public int? PublicationWeekNumber { get; set; }

        /// <summary>
        /// PublicationYear and Year are separate values, and nothing here derives one from the
        /// other.
        /// </summary>
        [JsonProperty(PropertyName = "PublicationYear")]
        public int? PublicationYear { get; set; }

        [JsonProperty(PropertyName = "Type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "Year")]
        public int? Year { get; set; }

	}
}
