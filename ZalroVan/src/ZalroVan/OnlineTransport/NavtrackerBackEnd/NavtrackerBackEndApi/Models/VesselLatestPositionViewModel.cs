namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// The latest position of a single vessel.
    /// </summary>
    public class VesselLatestPositionViewModel
    {
        /// <summary>Initializes a new instance of the VesselLatestPositionViewModel class.</summary>
        public VesselLatestPositionViewModel() { }
        /// <summary>Initializes a new instance of the VesselLatestPositionViewModel class.</summary>
        public VesselLatestPositionViewModel(int? vesselId = default(int?), TrackPoint position = default(TrackPoint))
        {
            VesselId = vesselId;
            // Position may be null when the vessel has no position.
            Position = position;
        }

        /// <summary>Gets or sets the VesselId.</summary>
        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        /// <summary>Gets or sets the Position.</summary>
        [JsonProperty(PropertyName = "position")]
        public TrackPoint Position { get; set; }
    }
}
