using System;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Result of one sync run: when it ran, whether it succeeded, the file size and a report URL.
    /// </summary>
    public class NavSyncViewModel
    {
        public NavSyncViewModel()
        {
        }

        /// <summary>
        /// Every argument is optional; an omitted result stays null, distinct from false.
        /// </summary>
        public NavSyncViewModel(DateTime? timeStamp = default(DateTime?), bool? success = default(bool?), int? fileSize = default(int?), string reportUrl = default(string))
        {
            TimeStamp = timeStamp;
            Success = success;
            // An int caps the size at 2,147,483,647; null means no size was reported.
            FileSize = fileSize;
            // Stored as a plain string and not parsed into a Uri.
            ReportUrl = reportUrl;
        }

        /// <summary>
        /// Gets or sets time stamp.
        /// </summary>
        [JsonProperty(PropertyName = "timeStamp")]
        public DateTime? TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets a value indicating success.
        /// </summary>
        [JsonProperty(PropertyName = "success")]
        public bool? Success { get; set; }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        [JsonProperty(PropertyName = "fileSize")]
        public int? FileSize { get; set; }

        /// <summary>
        /// Gets or sets report URL.
        /// </summary>
        [JsonProperty(PropertyName = "reportUrl")]
        public string ReportUrl { get; set; }
    }
}
