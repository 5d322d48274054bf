namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Request that asks for speed-range settings for several vessels at once.
    /// </summary>
    public class SpeedRangeInfoForVesselsRequest
    {
        /// <summary>Initializes a new instance of the SpeedRangeInfoForVesselsRequest class.</summary>
        public SpeedRangeInfoForVesselsRequest() { }
        /// <summary>Initializes a new instance of the SpeedRangeInfoForVesselsRequest class.</summary>
        public SpeedRangeInfoForVesselsRequest(IList<int?> vesselIds = default(IList<int?>), bool? isActive = default(bool?))
        {
            // The list allows null entries and duplicate ids. Nothing here removes them before
            // sending.
            VesselIds = vesselIds;
            IsActive = isActive;
        }

        /// <summary>Gets or sets the VesselIds.</summary>
        [JsonProperty(PropertyName = "vesselIds")]
        public IList<int?> VesselIds { get; set; }

        /// <summary>Gets or sets the IsActive.</summary>
        [JsonProperty(PropertyName = "isActive")]
        public bool? IsActive { get; set; }
    }
}
