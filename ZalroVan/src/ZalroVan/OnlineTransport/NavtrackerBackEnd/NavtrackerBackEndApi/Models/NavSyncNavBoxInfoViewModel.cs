/*
 * Combines a NavBoxInformationViewModel and a NavSyncInformationViewModel into one object, nested
 * in JSON under "navBoxInfo" and "navSyncInfo".
 */
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class NavSyncNavBoxInfoViewModel
    {
        public NavSyncNavBoxInfoViewModel()
        {
        }

        /// <summary>
        /// Either part may be omitted and left null, so readers of NavBoxInfo or NavSyncInfo must
        /// check for null before using their members; the instances passed in are held by
        /// reference, not copied.
        /// </summary>
        public NavSyncNavBoxInfoViewModel(NavBoxInformationViewModel navBoxInfo = default(NavBoxInformationViewModel), NavSyncInformationViewModel navSyncInfo = default(NavSyncInformationViewModel))
        {
            NavBoxInfo = navBoxInfo;
            NavSyncInfo = navSyncInfo;
        }

        /// <summary>
        /// Gets or sets the NavBox information.
        /// </summary>
        [JsonProperty(PropertyName = "navBoxInfo")]
        public NavBoxInformationViewModel NavBoxInfo { get; set; }

        /// <summary>
        /// Gets or sets the NavSync information.
        /// </summary>
        [JsonProperty(PropertyName = "navSyncInfo")]
        public NavSyncInformationViewModel NavSyncInfo { get; set; }
    }
}
