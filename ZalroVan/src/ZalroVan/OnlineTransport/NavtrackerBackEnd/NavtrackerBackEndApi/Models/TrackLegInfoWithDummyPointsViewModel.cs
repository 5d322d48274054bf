namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// One track leg whose points may include dummy points, which are marked by TrackPoint.IsDummy.
    /// </summary>
    public class TrackLegInfoWithDummyPointsViewModel
    {
        /// <summary>Initializes a new instance of the TrackLegInfoWithDummyPointsViewModel class.</summary>
        public TrackLegInfoWithDummyPointsViewModel() { }
        /// <summary>Initializes a new instance of the TrackLegInfoWithDummyPointsViewModel class.</summary>
        public TrackLegInfoWithDummyPointsViewModel(System.DateTime? startTimestamp = default(System.DateTime?), System.DateTime? endTimestamp = default(System.DateTime?), IList<TrackPoint> points = default(IList<TrackPoint>))
        {
            // Nothing here checks that the points fall between StartTimestamp and EndTimestamp.
            StartTimestamp = startTimestamp;
            EndTimestamp = endTimestamp;
            Points = points;
        }

        /// <summary>Gets or sets the StartTimestamp.</summary>
        [JsonProperty(PropertyName = "startTimestamp")]
        public System.DateTime? StartTimestamp { get; set; }

        /// <summary>Gets or sets the EndTimestamp.</summary>
        [JsonProperty(PropertyName = "endTimestamp")]
        public System.DateTime? EndTimestamp { get; set; }

        /// <summary>Gets or sets the Points.</summary>
        [JsonProperty(PropertyName = "points")]
        public IList<TrackPoint> Points { get; set; }
    }
}
