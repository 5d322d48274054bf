namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// The request for ordering or renewing chart licences for routes.
    /// </summary>
    public class APIInternalModelsOrderChartLicensesForRouteRequest
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsOrderChartLicensesForRouteRequest class.
        /// </summary>
        public APIInternalModelsOrderChartLicensesForRouteRequest() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsOrderChartLicensesForRouteRequest class.
        /// </summary>
        public APIInternalModelsOrderChartLicensesForRouteRequest(IList<int?> routeIds = default(IList<int?>), IList<NavBoxPortalServiceLicenseOrderingInfo> orderingInfos = default(IList<NavBoxPortalServiceLicenseOrderingInfo>))
        {
            // OrderingInfos is needed only for products not yet ordered. On a repeat call it may
            // be null.
            RouteIds = routeIds;
            OrderingInfos = orderingInfos;
        }

        /// <summary>
        /// Gets or sets list of route identifiers to be ordered or renewed
        /// </summary>
        [JsonProperty(PropertyName = "route_ids")]
        public IList<int?> RouteIds { get; set; }

        /// <summary>
        /// Gets or sets list of ordering infos. For every product which wasn't
        /// ordered yet you should define NavBoxPortalServiceLicenseOrderingInfo
        /// struct. After the order process succeeds the purchased product will
        /// be reflected in the NavBoxPortalServiceRouteLicensingData. In every
        /// subsequent call of the operation this argument might be null (unless
        /// some other chart is to be purchased).
        /// </summary>
        [JsonProperty(PropertyName = "ordering_infos")]
        public IList<NavBoxPortalServiceLicenseOrderingInfo> OrderingInfos { get; set; }

    }
}
