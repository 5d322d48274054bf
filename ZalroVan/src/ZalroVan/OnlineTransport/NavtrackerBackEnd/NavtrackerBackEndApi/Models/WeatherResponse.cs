namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Weather element list and possible forecasts
    /// </summary>
    public class WeatherResponse
    {
        /// <summary>
        /// Initializes a new instance of the WeatherResponse class.
        /// </summary>
        public WeatherResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WeatherResponse class.
        /// </summary>
        public WeatherResponse(IList<GriddedWeatherElement> griddedWeatherElements = default(IList<GriddedWeatherElement>), IList<NonGriddedWeatherElement> nonGriddedWeatherElements = default(IList<NonGriddedWeatherElement>))
        {
            // Gridded and non-gridded elements arrive in separate lists. Either one may be null
            // when that key is missing from the JSON, so check before enumerating.
            GriddedWeatherElements = griddedWeatherElements;
            NonGriddedWeatherElements = nonGriddedWeatherElements;
        }

        /// <summary>
        /// Gets or sets list of Gridded weather elements
        /// </summary>
        [JsonProperty(PropertyName = "griddedWeatherElements")]
        public IList<GriddedWeatherElement> GriddedWeatherElements { get; set; }

        /// <summary>
        /// Gets or sets list of Non Gridded weather elements
        /// </summary>
        [JsonProperty(PropertyName = "nonGriddedWeatherElements")]
        public IList<NonGriddedWeatherElement> NonGriddedWeatherElements { get; set; }
    }
}
