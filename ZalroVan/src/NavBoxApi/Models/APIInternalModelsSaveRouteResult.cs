namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// The result of saving a route: the affected route IDs and an integration status code.
    /// </summary>
    public class APIInternalModelsSaveRouteResult
    {
        /// <summary>
        /// Initializes a new instance of the APIInternalModelsSaveRouteResult
        /// class.
        /// </summary>
        public APIInternalModelsSaveRouteResult() { }

        /// <summary>
        /// Initializes a new instance of the APIInternalModelsSaveRouteResult
        /// class.
        /// </summary>
        public APIInternalModelsSaveRouteResult(IList<int?> routeIds = default(IList<int?>), int? updateResult = default(int?))
        {
            // UpdateResult uses the same 0 to 3 codes as the import result. A value of 1 means a
            // restart is required.
            RouteIds = routeIds;
            UpdateResult = updateResult;
        }

        /// <summary>
        /// Gets or sets an array of identifiers of updated or imported routes
        /// </summary>
        [JsonProperty(PropertyName = "route_ids")]
        public IList<int?> RouteIds { get; set; }

        /// <summary>
        /// Gets or sets the status of data integration into local data model.
        /// 0 - Route data are up to date, nothing to import 1 - Route data
        /// updated, restart required 2 - Route data update asynchronously in
        /// progress, postponed data update might be started after a system
        /// restart if not started already. Subsequent data update request will
        /// not be accepted until a system restart. 3 - route update operation
        /// failed
        /// </summary>
        [JsonProperty(PropertyName = "update_result")]
        public int? UpdateResult { get; set; }

    }
}
