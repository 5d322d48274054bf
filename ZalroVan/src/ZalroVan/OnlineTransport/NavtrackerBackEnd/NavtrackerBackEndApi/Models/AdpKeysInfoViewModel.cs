using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Primary and backup key and host pairs; each value is an independent nullable string, so a
    /// backup may be set without a primary.
    /// </summary>
    public class AdpKeysInfoViewModel
    {
        public AdpKeysInfoViewModel()
        {
        }

        /// <summary>
        /// Every argument is optional, so an instance may carry only some of the keys and hosts;
        /// none are checked here.
        /// </summary>
        public AdpKeysInfoViewModel(string startupKey = default(string), string activationKey = default(string), string hostname = default(string), string backupActivationKey = default(string), string backupHostname = default(string))
        {
            StartupKey = startupKey;
            ActivationKey = activationKey;
            Hostname = hostname;
            // The backup pair is stored apart from the primary pair, and neither is derived from
            // the other.
            BackupActivationKey = backupActivationKey;
            BackupHostname = backupHostname;
        }

        /// <summary>
        /// Gets or sets the startup key.
        /// </summary>
        [JsonProperty(PropertyName = "startupKey")]
        public string StartupKey { get; set; }

        /// <summary>
        /// Gets or sets the activation key.
        /// </summary>
        [JsonProperty(PropertyName = "activationKey")]
        public string ActivationKey { get; set; }

        /// <summary>
        /// Gets or sets the hostname.
        /// </summary>
        [JsonProperty(PropertyName = "hostname")]
        public string Hostname { get; set; }

        /// <summary>
        /// Gets or sets the backup activation key.
        /// </summary>
        [JsonProperty(PropertyName = "backupActivationKey")]
        public string BackupActivationKey { get; set; }

        /// <summary>
        /// Gets or sets the backup hostname.
        /// </summary>
        [JsonProperty(PropertyName = "backupHostname")]
        public string BackupHostname { get; set; }
    }
}
