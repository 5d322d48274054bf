using Microsoft.Rest;
using Newtonsoft.Json;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains information about a standard subscription area group.
    /// E.g. what number of areas of each type are included in the standard subscription.
    /// </summary>
    public partial class NavBoxPortalServiceStandardSubscriptionAreaGroup
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceStandardSubscriptionAreaGroup class.
        /// </summary>
        public NavBoxPortalServiceStandardSubscriptionAreaGroup()
        {
            // Only CustomInit runs here, so Port, Regional and Transit stay null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceStandardSubscriptionAreaGroup class.
        /// </summary>
        public NavBoxPortalServiceStandardSubscriptionAreaGroup(string port = default(string), string regional = default(string), string transit = default(string))
        {
            // The three counts arrive as strings, not numbers, so they must be parsed before any
            // arithmetic, and null or non-numeric text has to be handled.
            Port = port;
            Regional = regional;
            Transit = transit;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// JSON names match the property names exactly, so renaming a property without its
        /// attribute still keeps the wire name.
        /// </summary>
        [JsonProperty(PropertyName = "Port")]
        public string Port { get; set; }

        [JsonProperty(PropertyName = "Regional")]
        public string Regional { get; set; }

        [JsonProperty(PropertyName = "Transit")]
        public string Transit { get; set; }

    }
}
