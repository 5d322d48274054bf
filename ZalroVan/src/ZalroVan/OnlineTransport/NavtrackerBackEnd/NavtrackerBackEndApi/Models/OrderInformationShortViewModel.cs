/*
 * Holds the summary of one order for listing: its identifiers, creator and approver details,
 * creation and processed dates, approval permission and status text. Newtonsoft.Json maps these
 * under the camelCase names shown. Every value is optional and may be null. The other partial part
 * builds the display strings StatusFullString, CreatedByString and ToolTipString from these
 * fields.
 */
using Newtonsoft.Json;
using System;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Order short information
    /// </summary>
    public partial class OrderInformationShortViewModel
    {
        /// <summary>
        /// Initializes a new instance of the OrderInformationShortViewModel class.
        /// </summary>
        public OrderInformationShortViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OrderInformationShortViewModel class.
        /// </summary>
        public OrderInformationShortViewModel(int? orderId = default(int?), DateTime? creationDate = default(DateTime?), int? vesselId = default(int?), int? userId = default(int?), string userName = default(string), string userEMail = default(string), int? approverUserId = default(int?), string approverUserName = default(string), string approverUserEMail = default(string), DateTime? processedDate = default(DateTime?), bool? canApprove = default(bool?), string status = default(string))
        {
            // Arguments are copied as given, so omitted constructor parameters leave their
            // properties null.
            OrderId = orderId;
            CreationDate = creationDate;
            VesselId = vesselId;
            UserId = userId;
            // UserName and UserEMail feed CreatedByString. A blank name falls back to the e-mail
            // alone.
            UserName = userName;
            UserEMail = userEMail;
            ApproverUserId = approverUserId;
            ApproverUserName = approverUserName;
            ApproverUserEMail = approverUserEMail;
            ProcessedDate = processedDate;
            CanApprove = canApprove;
            Status = status;
        }

        /// <summary>
        /// A negative OrderId is treated in the tooltip text as an order not yet synchronized with
        /// the server.
        /// </summary>
        [JsonProperty(PropertyName = "orderId")]
        public int? OrderId { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        [JsonProperty(PropertyName = "userId")]
        public int? UserId { get; set; }

        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "userEMail")]
        public string UserEMail { get; set; }

        [JsonProperty(PropertyName = "approverUserId")]
        public int? ApproverUserId { get; set; }

        [JsonProperty(PropertyName = "approverUserName")]
        public string ApproverUserName { get; set; }

        [JsonProperty(PropertyName = "approverUserEMail")]
        public string ApproverUserEMail { get; set; }

        /// <summary>
        /// When set, ProcessedDate is appended to the status in StatusFullString. When null, the
        /// status is shown alone.
        /// </summary>
        [JsonProperty(PropertyName = "processedDate")]
        public DateTime? ProcessedDate { get; set; }

        [JsonProperty(PropertyName = "canApprove")]
        public bool? CanApprove { get; set; }

        /// <summary>
        /// Raw status text; the tooltip shows it through StatusFullString.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

    }
}
