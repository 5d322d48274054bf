namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// One weather element that is not on a grid, such as tropical cyclones.
    /// </summary>
    public class NonGriddedWeatherElement
    {
        /// <summary>Initializes a new instance of the NonGriddedWeatherElement class.</summary>
        public NonGriddedWeatherElement() { }

        /// <summary>Initializes a new instance of the NonGriddedWeatherElement class.</summary>
        public NonGriddedWeatherElement(int? elementType = default(int?), IList<NonGriddedWeatherElementData> data = default(IList<NonGriddedWeatherElementData>))
        {
            ElementType = elementType;
            Data = data;
        }

        [JsonProperty(PropertyName = "elementType")]
        public int? ElementType { get; set; }

        [JsonProperty(PropertyName = "data")]
        public IList<NonGriddedWeatherElementData> Data { get; set; }
    }
}
