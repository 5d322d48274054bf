using Newtonsoft.Json;
using System;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;


namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Update Order State Result
    /// </summary>
    public partial class UpdateOrderStateResultViewModel
    {
        /// <summary>
        /// Initializes a new instance of the UpdateOrderStateResultViewModel class.
        /// </summary>
        public UpdateOrderStateResultViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpdateOrderStateResultViewModel class.
        /// </summary>
        /// <param name="status">. Possible values include: 'Succeeded',
        /// 'Rejected', 'InvalidRequest'</param>
        /// <param name="modificationResult">. Possible values include:
        /// 'OrderCreated', 'OrderModified', 'OrderIsOutdated', 'CustomerNotFound',
        /// 'UserNotFound', 'VesselNotFound', 'ItemNotFound', 'WrongItemType',
        /// 'WrongLicensePeriod', 'InvalidData', 'NotSet'</param>
        public UpdateOrderStateResultViewModel(string status = default(string), string modificationResult = default(string))
        {
            Status = status;
            ModificationResult = modificationResult;
        }

        /// <summary>
        /// Gets or sets . Possible values include: 'Succeeded', 'Rejected',
        /// 'InvalidRequest'
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets . Possible values include: 'OrderCreated',
        /// 'OrderModified', 'OrderIsOutdated', 'CustomerNotFound', 'UserNotFound',
        /// 'VesselNotFound', 'ItemNotFound', 'WrongItemType',
        /// 'WrongLicensePeriod', 'InvalidData', 'NotSet'
        /// </summary>
        [JsonProperty(PropertyName = "modificationResult")]
        public string ModificationResult { get; set; }


        #region =====   PUBLIC   =========================================================================

        /// <summary>
        /// A missing or unknown value gives NotSet.
        /// </summary>
        public ModificationResultEnum ModificationResultValue
        {
            get
            {
                ModificationResultEnum modificationResultEnum;
                return Enum.TryParse(ModificationResult, out modificationResultEnum)
                    ? modificationResultEnum
                    : ModificationResultEnum.NotSet;
            }
        }

        public LicensesOrderingStatusEnum LicensesOrderingStatus
        {
            get
            {
                LicensesOrderingStatusEnum ordeStatus;
                // A missing or unknown status falls back to InvalidRequest.
                return Enum.TryParse(Status, out ordeStatus) ? ordeStatus : LicensesOrderingStatusEnum.InvalidRequest;
            }
        }
        #endregion
    }
}
