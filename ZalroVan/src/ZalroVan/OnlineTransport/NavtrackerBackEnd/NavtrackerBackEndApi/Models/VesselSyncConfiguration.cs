namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Sync settings sent to the vessel.
    /// </summary>
    public class VesselSyncConfiguration
    {
        /// <summary>Initializes a new instance of the VesselSyncConfiguration class.</summary>
        public VesselSyncConfiguration() { }
        /// <summary>Initializes a new instance of the VesselSyncConfiguration class.</summary>
        public VesselSyncConfiguration(int? dataUpdateMaxSize = default(int?))
        {
            // Null means no value was given. Nothing here rejects zero or negative sizes.
            DataUpdateMaxSize = dataUpdateMaxSize;
        }

        /// <summary>Gets or sets the DataUpdateMaxSize.</summary>
        [JsonProperty(PropertyName = "dataUpdateMaxSize")]
        public int? DataUpdateMaxSize { get; set; }
    }
}
