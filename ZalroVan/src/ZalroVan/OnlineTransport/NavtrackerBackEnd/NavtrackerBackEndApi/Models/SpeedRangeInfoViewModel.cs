namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// The speed-range settings of a single vessel.
    /// </summary>
    public class SpeedRangeInfoViewModel
    {
        /// <summary>Initializes a new instance of the SpeedRangeInfoViewModel class.</summary>
        public SpeedRangeInfoViewModel() { }
        /// <summary>Initializes a new instance of the SpeedRangeInfoViewModel class.</summary>
        public SpeedRangeInfoViewModel(int? vesselId = default(int?), bool? isActive = default(bool?), IList<SpeedRangeItemViewModel> speedRangeItems = default(IList<SpeedRangeItemViewModel>))
        {
            VesselId = vesselId;
            IsActive = isActive;
            // The items come in the order they appear in the JSON array. Nothing here sorts them
            // by RangeStart.
            SpeedRangeItems = speedRangeItems;
        }

        /// <summary>Gets or sets the VesselId.</summary>
        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        /// <summary>Gets or sets the IsActive.</summary>
        [JsonProperty(PropertyName = "isActive")]
        public bool? IsActive { get; set; }

        /// <summary>Gets or sets the SpeedRangeItems.</summary>
        [JsonProperty(PropertyName = "speedRangeItems")]
        public IList<SpeedRangeItemViewModel> SpeedRangeItems { get; set; }
    }
}
