namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// One vessel together with its track legs that are too long.
    /// </summary>
    public class TooLongTrackLegInfoViewModel
    {
        /// <summary>Initializes a new instance of the TooLongTrackLegInfoViewModel class.</summary>
        public TooLongTrackLegInfoViewModel() { }
        /// <summary>Initializes a new instance of the TooLongTrackLegInfoViewModel class.</summary>
        public TooLongTrackLegInfoViewModel(int? vesselId = default(int?), string vesselName = default(string), IList<TrackLegInfoViewModel> trackLegs = default(IList<TrackLegInfoViewModel>))
        {
            // The vessel name is sent alongside the id, so no separate lookup is needed just to
            // display it.
            VesselId = vesselId;
            VesselName = vesselName;
            TrackLegs = trackLegs;
        }

        /// <summary>Gets or sets the VesselId.</summary>
        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        /// <summary>Gets or sets the VesselName.</summary>
        [JsonProperty(PropertyName = "vesselName")]
        public string VesselName { get; set; }

        /// <summary>Gets or sets the TrackLegs.</summary>
        [JsonProperty(PropertyName = "trackLegs")]
        public IList<TrackLegInfoViewModel> TrackLegs { get; set; }
    }
}
