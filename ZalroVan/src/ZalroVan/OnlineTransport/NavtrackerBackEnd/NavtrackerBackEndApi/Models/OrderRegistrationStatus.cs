using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    ///     Information about orders registration
    /// </summary>
    public partial class OrderRegistrationStatus
    {
        /// <summary>
        ///     Initializes a new instance of the OrderRegistrationStatus class.
        /// </summary>
        public OrderRegistrationStatus()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the OrderRegistrationStatus class.
        /// </summary>
        /// <param name="status">
        ///     . Possible values include: 'Succeeded', 'Rejected',
        ///     'InvalidRequest'
        /// </param>
        /// <param name="modificationResult">
        ///     . Possible values include: 'OrderCreated', 'OrderModified',
        ///     'OrderIsOutdated', 'CustomerNotFound', 'UserNotFound', 'VesselNotFound', 'ItemNotFound', 'WrongItemType',
        ///     'WrongLicensePeriod', 'InvalidData', 'NotSet'
        /// </param>
        public OrderRegistrationStatus(string status = null, string modificationResult = null, int? orderId = default(int?),
            string message = null)
        {
            // Status and ModificationResult are kept as strings and parsed on demand by the
            // computed properties, so unknown server values deserialize without error.
            Status = status;
            ModificationResult = modificationResult;
            OrderId = orderId;
            Message = message;
        }

        /// <summary>
        ///     Gets or sets . Possible values include: 'Succeeded', 'Rejected',
        ///     'InvalidRequest'
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        ///     Gets or sets . Possible values include: 'OrderCreated', 'OrderModified',
        ///     'OrderIsOutdated', 'CustomerNotFound', 'UserNotFound', 'VesselNotFound', 'ItemNotFound', 'WrongItemType',
        ///     'WrongLicensePeriod', 'InvalidData', 'NotSet'
        /// </summary>
        [JsonProperty(PropertyName = "modificationResult")]
        public string ModificationResult { get; set; }

        /// <summary>
        /// Null when the server registers no order, for example when the request is rejected.
        /// </summary>
        [JsonProperty(PropertyName = "orderId")]
        public int? OrderId { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
    }
}
