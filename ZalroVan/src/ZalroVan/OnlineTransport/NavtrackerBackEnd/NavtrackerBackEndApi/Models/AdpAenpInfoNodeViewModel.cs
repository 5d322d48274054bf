namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Node of the fleet ADP/AENP report.
    /// </summary>
    public class AdpAenpInfoNodeViewModel : InfoNodeBaseViewModel
    {
        /// <summary>Initializes a new instance of the AdpAenpInfoNodeViewModel class.</summary>
        public AdpAenpInfoNodeViewModel() { }

        /// <summary>Initializes a new instance of the AdpAenpInfoNodeViewModel class.</summary>
        public AdpAenpInfoNodeViewModel(int? type = default(int?), string name = default(string), IList<object> subNodes = default(IList<object>))
            : base(type, name, subNodes)
        {
        }

        private List<AdpAenpInfoNodeViewModel> _castedSubNodes;

        public List<AdpAenpInfoNodeViewModel> CastedSubNodes => _castedSubNodes ?? (_castedSubNodes = GetCastedSubNodes<AdpAenpInfoNodeViewModel>());

        /// <summary>The vessel's ADP keys, as in <see cref="AdpKeysInfoViewModel"/>.</summary>
        [JsonProperty(PropertyName = "startupKey")]
        public string StartupKey { get; set; }

        [JsonProperty(PropertyName = "activationKey")]
        public string ActivationKey { get; set; }

        [JsonProperty(PropertyName = "hostname")]
        public string Hostname { get; set; }

        [JsonProperty(PropertyName = "backupActivationKey")]
        public string BackupActivationKey { get; set; }

        [JsonProperty(PropertyName = "backupHostname")]
        public string BackupHostname { get; set; }
    }
}
