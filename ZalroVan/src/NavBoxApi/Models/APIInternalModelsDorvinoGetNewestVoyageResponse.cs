namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Holds the newest voyage ID and its data, which is serialized as a JSON string.
    /// </summary>
    public class APIInternalModelsDorvinoGetNewestVoyageResponse
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsDorvinoGetNewestVoyageResponse class.
        /// </summary>
        public APIInternalModelsDorvinoGetNewestVoyageResponse() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsDorvinoGetNewestVoyageResponse class.
        /// </summary>
        public APIInternalModelsDorvinoGetNewestVoyageResponse(string voyageId = default(string), string voyageData = default(string))
        {
            // VoyageData is raw JSON text and is not parsed into objects here.
            VoyageId = voyageId;
            VoyageData = voyageData;
        }

        /// <summary>
        /// Gets or sets navbox voyage id which is stored as a share-between-apps
        /// value in the system registry
        /// </summary>
        [JsonProperty(PropertyName = "voyage_id")]
        public string VoyageId { get; set; }

        /// <summary>
        /// Gets or sets folowing data structure as json string {
        /// WeatherRoutingVesselData, VesselSpeedProfile, VesselConstraints,
        /// Route, DORVINOConfigInfo }
        /// </summary>
        [JsonProperty(PropertyName = "voyage_data")]
        public string VoyageData { get; set; }

    }
}
