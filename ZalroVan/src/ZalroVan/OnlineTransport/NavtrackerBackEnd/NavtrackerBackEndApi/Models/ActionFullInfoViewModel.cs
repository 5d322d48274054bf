namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;

    /// <summary>
    /// One notification action. Info holds its details as one of the Derived classes; the pop-up,
    /// cancelled and acknowledged flags are read from it.
    /// </summary>
    public class ActionFullInfoViewModel
    {
        /// <summary>Initializes a new instance of the ActionFullInfoViewModel class.</summary>
        public ActionFullInfoViewModel() { }

        /// <summary>Initializes a new instance of the ActionFullInfoViewModel class.</summary>
        public ActionFullInfoViewModel(int? id = default(int?), int? serviceId = default(int?), int? actionTypeId = default(int?), ActionFullInfo info = default(ActionFullInfo))
        {
            Id = id;
            ServiceId = serviceId;
            ActionTypeId = actionTypeId;
            Info = info;
        }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "serviceId")]
        public int? ServiceId { get; set; }

        [JsonProperty(PropertyName = "actionTypeId")]
        public int? ActionTypeId { get; set; }

        [JsonProperty(PropertyName = "info")]
        [JsonConverter(typeof(ActionFullInfoConverter))]
        public ActionFullInfo Info { get; set; }

        public bool IsPopUp => Info != null && Info.IsPopUp;

        public bool IsCanceled => Info != null && Info.IsCanceled;

        public bool IsAcknowledged => Info != null && Info.IsAcknowledged;
    }
}
