namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// The outcome of a licence order: a status string, an order reference and an integration
    /// status.
    /// </summary>
    public class APIInternalModelsOrderChartLicensesForRouteResponse
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsOrderChartLicensesForRouteResponse class.
        /// </summary>
        public APIInternalModelsOrderChartLicensesForRouteResponse() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsOrderChartLicensesForRouteResponse class.
        /// </summary>
        public APIInternalModelsOrderChartLicensesForRouteResponse(string status = default(string), int? orderId = default(int?), int? updateResult = default(int?))
        {
            // Status tells whether licences were renewed or a new order is needed. OrderId points
            // at that order.
            Status = status;
            OrderId = orderId;
            UpdateResult = updateResult;
        }

        /// <summary>
        /// Gets or sets status of the operation. The status tells if licensing
        /// data were modified (renewed) or reuire a new order of license
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets reference to the new order or to the order which needs
        /// to be updated.
        /// </summary>
        [JsonProperty(PropertyName = "order_id")]
        public int? OrderId { get; set; }

        /// <summary>
        /// Gets or sets reflects status of integration of data changes coming
        /// with route license update. If the status is vdr-upload-required the
        /// order doesn't contain the data yet and modified route data have to
        /// come to vessel in order to integrate the data into local data model.
        /// This integration will result in a system restart.
        /// </summary>
        [JsonProperty(PropertyName = "update_result")]
        public int? UpdateResult { get; set; }

    }
}
