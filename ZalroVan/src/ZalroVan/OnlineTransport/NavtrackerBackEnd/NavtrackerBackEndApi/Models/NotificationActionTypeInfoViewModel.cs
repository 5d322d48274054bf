namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// One action type of a notification service with its actions.
    /// </summary>
    public class NotificationActionTypeInfoViewModel
    {
        /// <summary>Initializes a new instance of the NotificationActionTypeInfoViewModel class.</summary>
        public NotificationActionTypeInfoViewModel() { }

        /// <summary>Initializes a new instance of the NotificationActionTypeInfoViewModel class.</summary>
        public NotificationActionTypeInfoViewModel(int? actionTypeId = default(int?), string name = default(string), IList<ActionFullInfoViewModel> actions = default(IList<ActionFullInfoViewModel>))
        {
            ActionTypeId = actionTypeId;
            Name = name;
            Actions = actions;
        }

        [JsonProperty(PropertyName = "actionTypeId")]
        public int? ActionTypeId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "actions")]
        public IList<ActionFullInfoViewModel> Actions { get; set; }
    }
}
