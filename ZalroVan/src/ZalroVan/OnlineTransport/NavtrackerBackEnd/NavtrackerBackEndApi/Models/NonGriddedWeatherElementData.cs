namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// The data of a weather element that is not on a grid.
    /// </summary>
    public class NonGriddedWeatherElementData
    {
        /// <summary>Initializes a new instance of the NonGriddedWeatherElementData class.</summary>
        public NonGriddedWeatherElementData() { }

        /// <summary>Initializes a new instance of the NonGriddedWeatherElementData class.</summary>
        public NonGriddedWeatherElementData(byte[] data = default(byte[]))
        {
            Data = data;
        }

        [JsonProperty(PropertyName = "data")]
        public byte[] Data { get; set; }
    }
}
