namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Sends named true/false flags to the back end.
    /// </summary>
    public class StateUpdateCommand
    {
        /// <summary>Initializes a new instance of the StateUpdateCommand class.</summary>
        public StateUpdateCommand() { }
        /// <summary>Initializes a new instance of the StateUpdateCommand class.</summary>
        public StateUpdateCommand(IDictionary<string, bool?> flags = default(IDictionary<string, bool?>))
        {
            // A null value inside the dictionary is serialized as JSON null, which differs from
            // leaving the key out.
            Flags = flags;
        }

        /// <summary>Gets or sets the Flags.</summary>
        [JsonProperty(PropertyName = "flags")]
        public IDictionary<string, bool?> Flags { get; set; }
    }
}
