/*
 * Reports the result of one sync, made up of its file size, report URL, success flag and time
 * stamp, as nullable JSON fields bound by name through Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServiceNavSync
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceNavSync class
        /// </summary>
        public NavBoxPortalServiceNavSync()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceNavSync class
        /// </summary>
        public NavBoxPortalServiceNavSync(int? fileSize = default(int?), string reportUrl = default(string), bool? success = default(bool?), DateTime? timeStamp = default(DateTime?))
        {
            FileSize = fileSize;
            ReportUrl = reportUrl;
            Success = success;
            TimeStamp = timeStamp;
        }
        
        /// <summary>
        /// FileSize is an int?, so it cannot hold a size above 2,147,483,647.
        /// </summary>
        [JsonProperty(PropertyName = "FileSize")]
        public int? FileSize { get; set; }

        [JsonProperty(PropertyName = "ReportUrl")]
        public string ReportUrl { get; set; }

        /// <summary>
        /// Success is nullable, so a missing key gives null, which is distinct from an explicit
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "Success")]
        public bool? Success { get; set; }

        [JsonProperty(PropertyName = "TimeStamp")]
        public DateTime? TimeStamp { get; set; }

	}
}
