namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Lists the vessels whose track legs are too long, together with the gap limit that was used.
    /// </summary>
    public class TooLongTrackLegInfoResponse
    {
        /// <summary>Initializes a new instance of the TooLongTrackLegInfoResponse class.</summary>
        public TooLongTrackLegInfoResponse() { }
        /// <summary>Initializes a new instance of the TooLongTrackLegInfoResponse class.</summary>
        public TooLongTrackLegInfoResponse(IList<TooLongTrackLegInfoViewModel> tooLongTrackLegInfoViewModels = default(IList<TooLongTrackLegInfoViewModel>), System.TimeSpan maxGapTimeSpan = default(System.TimeSpan))
        {
            TooLongTrackLegInfoViewModels = tooLongTrackLegInfoViewModels;
            // MaxGapTimeSpan is not nullable. Without a value it stays TimeSpan.Zero, and
            // JsonTimeSpanConverter controls how it is read and written.
            MaxGapTimeSpan = maxGapTimeSpan;
        }

        /// <summary>Gets or sets the TooLongTrackLegInfoViewModels.</summary>
        [JsonProperty(PropertyName = "tooLongTrackLegInfoViewModels")]
        public IList<TooLongTrackLegInfoViewModel> TooLongTrackLegInfoViewModels { get; set; }

        /// <summary>Gets or sets the MaxGapTimeSpan.</summary>
        [JsonProperty(PropertyName = "maxGapTimeSpan")]
        [JsonConverter(typeof(ZalroVan.Auxiliary.JsonTimeSpanConverter))]
        public System.TimeSpan MaxGapTimeSpan { get; set; }
    }
}
