namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// List of weather elements which are requested and list of forecast
    /// dates.
    /// </summary>
    public class WeatherRequest
    {
        /// <summary>
        /// Initializes a new instance of the WeatherRequest class.
        /// </summary>
        public WeatherRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WeatherRequest class.
        /// </summary>
        public WeatherRequest(IList<int?> elementTypes = default(IList<int?>), IList<DateTime?> forecastDateTimes = default(IList<DateTime?>))
        {
            // Both lists are stored by reference, not copied. Entries are nullable, so a list may
            // hold null items alongside real element types or dates.
            ElementTypes = elementTypes;
            // The two lists are separate JSON arrays, and nothing here ties a date to a given
            // element type or checks that their lengths match.
            ForecastDateTimes = forecastDateTimes;
        }

        /// <summary>
        /// Gets or sets types of weather elements needed
        /// </summary>
        [JsonProperty(PropertyName = "elementTypes")]
        public IList<int?> ElementTypes { get; set; }

        /// <summary>
        /// Gets or sets forecast dates for each elementType
        /// </summary>
        [JsonProperty(PropertyName = "forecastDateTimes")]
        public IList<DateTime?> ForecastDateTimes { get; set; }
    }
}
