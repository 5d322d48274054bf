/*
 * Pairs a nullable integer id with a name, serialized under the JSON keys "id" and "name".
 */
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class AdditionalReportMetaInfoViewModel
    {
        public AdditionalReportMetaInfoViewModel()
        {
        }

        /// <summary>
        /// Called with no arguments this gives the same state as the parameterless constructor:
        /// both properties stay null, and a null id stays distinct from an id of zero.
        /// </summary>
        public AdditionalReportMetaInfoViewModel(int? id = default(int?), string name = default(string))
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
