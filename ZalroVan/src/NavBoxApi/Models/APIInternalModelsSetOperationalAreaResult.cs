namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// The result of setting the operational area.
    /// </summary>
    public class APIInternalModelsSetOperationalAreaResult
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsSetOperationalAreaResult class.
        /// </summary>
        public APIInternalModelsSetOperationalAreaResult() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsSetOperationalAreaResult class.
        /// </summary>
        public APIInternalModelsSetOperationalAreaResult(bool? isOperationalAreaDraft = default(bool?), int? updateResult = default(int?))
        {
            // When IsOperationalAreaDraft is true, the server has not yet taken the new area into
            // account.
            IsOperationalAreaDraft = isOperationalAreaDraft;
            UpdateResult = updateResult;
        }

        /// <summary>
        /// Gets or sets defines if the operational area is reflected in
        /// server's data or not. If it is not reflected by the server you
        /// should call UpdateRoutesLicensingData before the start of the voyage
        /// in order to be able to use all licenses.
        /// </summary>
        [JsonProperty(PropertyName = "is_operational_area_draft")]
        public bool? IsOperationalAreaDraft { get; set; }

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
