namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Pairs vessel data with an error message. Check ErrorMessage before trusting VesselData.
    /// </summary>
    public class APIInternalModelsGetVesselDataResponse
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetVesselDataResponse class.
        /// </summary>
        public APIInternalModelsGetVesselDataResponse() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetVesselDataResponse class.
        /// </summary>
        public APIInternalModelsGetVesselDataResponse(NavBoxServiceHostingVesselData vesselData = default(NavBoxServiceHostingVesselData), string errorMessage = default(string))
        {
            // Either value may be null. A populated error usually comes with missing or partial
            // data.
            VesselData = vesselData;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets orientation data. See Vessel Details which offers more
        /// complete data. The wind direction and velocity is just sample. The
        /// source of data is local data rather than remote weather data
        /// provider service.
        /// </summary>
        [JsonProperty(PropertyName = "vessel_data")]
        public NavBoxServiceHostingVesselData VesselData { get; set; }

        /// <summary>
        /// Gets or sets error message as user readable string
        /// </summary>
        [JsonProperty(PropertyName = "error_message")]
        public string ErrorMessage { get; set; }

    }
}
