/*
 * Request body that carries a list of nullable vessel ids under the JSON key "vesselIds".
 */
using System.Collections.Generic;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class LatestPositionsForVesselsRequest
    {
        public LatestPositionsForVesselsRequest()
        {
        }

        /// <summary>
        /// The list is stored as passed, so entries may be null and duplicates are not removed
        /// here.
        /// </summary>
        public LatestPositionsForVesselsRequest(IList<int?> vesselIds = default(IList<int?>))
        {
            VesselIds = vesselIds;
        }

        /// <summary>
        /// Gets or sets the vessel ids.
        /// </summary>
        [JsonProperty(PropertyName = "vesselIds")]
        public IList<int?> VesselIds { get; set; }
    }
}
