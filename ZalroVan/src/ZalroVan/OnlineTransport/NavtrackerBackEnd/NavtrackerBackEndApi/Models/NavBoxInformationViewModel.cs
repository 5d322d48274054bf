using System;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Tracking device network and status details, including addresses and the times the last
    /// status and AIS data arrived.
    /// </summary>
    public class NavBoxInformationViewModel
    {
        public NavBoxInformationViewModel()
        {
        }

        /// <summary>
        /// All nine arguments are optional; the order matters for positional calls because several
        /// are strings of the same type.
        /// </summary>
        public NavBoxInformationViewModel(int? id = default(int?), string hostname = default(string), string ecdisIp = default(string), string wanIp = default(string), string aisConnected = default(string), string database = default(string), DateTime? lastStatusReceivedDate = default(DateTime?), bool? isHardware = default(bool?), DateTime? lastAisReceivedDate = default(DateTime?))
        {
            Id = id;
            Hostname = hostname;
            // Both addresses are kept as strings and are not parsed or validated.
            EcdisIp = ecdisIp;
            WanIp = wanIp;
            // A string rather than a bool, so code must compare its text rather than test it as a
            // flag.
            AisConnected = aisConnected;
            Database = database;
            // Null means no status has been received; it does not mean the minimum time.
            LastStatusReceivedDate = lastStatusReceivedDate;
            IsHardware = isHardware;
            // Tracked separately from the status date, so the two times may differ.
            LastAisReceivedDate = lastAisReceivedDate;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the hostname.
        /// </summary>
        [JsonProperty(PropertyName = "hostname")]
        public string Hostname { get; set; }

        /// <summary>
        /// Gets or sets the ecdis ip.
        /// </summary>
        [JsonProperty(PropertyName = "ecdisIp")]
        public string EcdisIp { get; set; }

        /// <summary>
        /// Gets or sets the wan ip.
        /// </summary>
        [JsonProperty(PropertyName = "wanIp")]
        public string WanIp { get; set; }

        /// <summary>
        /// Gets or sets the ais connected.
        /// </summary>
        [JsonProperty(PropertyName = "aisConnected")]
        public string AisConnected { get; set; }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        [JsonProperty(PropertyName = "database")]
        public string Database { get; set; }

        /// <summary>
        /// Gets or sets the last status received date.
        /// </summary>
        [JsonProperty(PropertyName = "lastStatusReceivedDate")]
        public DateTime? LastStatusReceivedDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this NavBox is hardware.
        /// </summary>
        [JsonProperty(PropertyName = "isHardware")]
        public bool? IsHardware { get; set; }

        /// <summary>
        /// Gets or sets the last AIS received date.
        /// </summary>
        [JsonProperty(PropertyName = "lastAisReceivedDate")]
        public DateTime? LastAisReceivedDate { get; set; }
    }
}
