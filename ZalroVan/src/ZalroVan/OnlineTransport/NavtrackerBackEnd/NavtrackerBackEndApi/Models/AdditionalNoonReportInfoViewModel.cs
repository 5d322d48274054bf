/*
 * Carries a list of AdditionalFieldViewModel definitions together with a list of nullable dates,
 * mapped to the JSON keys "additionalFields" and "busyDates" by Json.NET.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class AdditionalNoonReportInfoViewModel
    {
        public AdditionalNoonReportInfoViewModel()
        {
        }

        /// <summary>
        /// Both lists are stored by reference as passed, so later changes made by the caller show
        /// through; omitted arguments leave the properties null rather than empty lists.
        /// </summary>
        public AdditionalNoonReportInfoViewModel(IList<AdditionalFieldViewModel> additionalFields = default(IList<AdditionalFieldViewModel>), IList<DateTime?> busyDates = default(IList<DateTime?>))
        {
            AdditionalFields = additionalFields;
            BusyDates = busyDates;
        }

        /// <summary>
        /// Gets or sets the additional fields collection
        /// </summary>
        [JsonProperty(PropertyName = "additionalFields")]
        public IList<AdditionalFieldViewModel> AdditionalFields { get; set; }

        /// <summary>
        /// Gets or sets the busy dates
        /// </summary>
        [JsonProperty(PropertyName = "busyDates")]
        public IList<DateTime?> BusyDates { get; set; }
    }
}
