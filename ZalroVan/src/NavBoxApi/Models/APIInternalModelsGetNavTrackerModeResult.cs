namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Holds the current display mode and when that mode was last changed.
    /// </summary>
    public class APIInternalModelsGetNavTrackerModeResult
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetNavTrackerModeResult class.
        /// </summary>
        public APIInternalModelsGetNavTrackerModeResult() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetNavTrackerModeResult class.
        /// </summary>
        public APIInternalModelsGetNavTrackerModeResult(string mode = default(string), System.DateTime? updateDate = default(System.DateTime?))
        {
            // Both values may be null when the service omits them.
            Mode = mode;
            UpdateDate = updateDate;
        }

        /// <summary>
        /// Gets or sets a navbox display mode string (e.g. Release,
        /// ReleaseDemo, Development)
        /// </summary>
        [JsonProperty(PropertyName = "mode")]
        public string Mode { get; set; }

        /// <summary>
        /// Gets or sets a timestamp of the last update of displayed mode string
        /// </summary>
        [JsonProperty(PropertyName = "update_date")]
        public System.DateTime? UpdateDate { get; set; }

    }
}
