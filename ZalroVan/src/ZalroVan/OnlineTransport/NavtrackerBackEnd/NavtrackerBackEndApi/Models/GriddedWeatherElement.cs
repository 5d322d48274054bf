using System.Collections.Generic;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// One weather element with its subtype and a list of gridded data, presumably one entry per
    /// forecast time.
    /// </summary>
    public class GriddedWeatherElement
    {
        public GriddedWeatherElement()
        {
        }

        /// <summary>
        /// The element type is a raw nullable int; the data list is kept by reference.
        /// </summary>
        public GriddedWeatherElement(int? elementType = default(int?), string elementSubType = default(string), IList<GriddedWeatherElementData> data = default(IList<GriddedWeatherElementData>))
        {
            ElementType = elementType;
            ElementSubType = elementSubType;
            // Null or empty means no grids were sent.
            Data = data;
        }

        /// <summary>
        /// Gets or sets the type of the element.
        /// </summary>
        [JsonProperty(PropertyName = "elementType")]
        public int? ElementType { get; set; }

        /// <summary>
        /// Gets or sets the type of the element sub.
        /// </summary>
        [JsonProperty(PropertyName = "elementSubType")]
        public string ElementSubType { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public IList<GriddedWeatherElementData> Data { get; set; }
    }
}
