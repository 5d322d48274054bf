using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Chart system details; all text members are free-form strings and the cell limit is nullable.
    /// </summary>
    public class EcdisViewModel
    {
        public EcdisViewModel()
        {
        }

        /// <summary>
        /// Every argument is optional; an omitted limit stays null rather than becoming zero.
        /// </summary>
        public EcdisViewModel(string name = default(string), string oem = default(string), string model = default(string), string userPermit = default(string), int? maxCellsInOpArea = default(int?))
        {
            Name = name;
            Oem = oem;
            Model = model;
            UserPermit = userPermit;
            // Null means no value was sent; zero is a separate, explicit value.
            MaxCellsInOpArea = maxCellsInOpArea;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the OEM.
        /// </summary>
        [JsonProperty(PropertyName = "oem")]
        public string Oem { get; set; }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        [JsonProperty(PropertyName = "model")]
        public string Model { get; set; }

        /// <summary>
        /// Gets or sets the user permit.
        /// </summary>
        [JsonProperty(PropertyName = "userPermit")]
        public string UserPermit { get; set; }

        /// <summary>
        /// Gets or sets the max cells per operation area.
        /// </summary>
        [JsonProperty(PropertyName = "maxCellsInOpArea")]
        public int? MaxCellsInOpArea { get; set; }
    }
}
