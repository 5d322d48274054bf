namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// The result of a route import: the affected route IDs, an integration status code and an
    /// error text.
    /// </summary>
    public class APIInternalModelsImportRoutesResult
    {
        /// <summary>
        /// Initializes a new instance of the APIInternalModelsImportRoutesResult
        /// class.
        /// </summary>
        public APIInternalModelsImportRoutesResult() { }

        /// <summary>
        /// Initializes a new instance of the APIInternalModelsImportRoutesResult
        /// class.
        /// </summary>
        public APIInternalModelsImportRoutesResult(IList<int?> importedRouteIds = default(IList<int?>), int? updateResult = default(int?), string errorMessage = default(string))
        {
            // ImportedRouteIds includes routes that already existed. UpdateResult 3 signals
            // failure even when IDs are present.
            ImportedRouteIds = importedRouteIds;
            UpdateResult = updateResult;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets an array of identifiers of updated or imported routes
        /// </summary>
        [JsonProperty(PropertyName = "imported_route_ids")]
        public IList<int?> ImportedRouteIds { get; set; }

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

        /// <summary>
        /// Gets or sets error message as user readable string
        /// </summary>
        [JsonProperty(PropertyName = "error_message")]
        public string ErrorMessage { get; set; }

    }
}
