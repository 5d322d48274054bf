namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// Lists weather database file names and the folder that holds them.
    /// </summary>
    public class APIInternalModelsGetWeatherDatabasesResponse
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetWeatherDatabasesResponse class.
        /// </summary>
        public APIInternalModelsGetWeatherDatabasesResponse() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetWeatherDatabasesResponse class.
        /// </summary>
        public APIInternalModelsGetWeatherDatabasesResponse(IList<string> databases = default(IList<string>), string pathToWeatherData = default(string))
        {
            // The names are file names only. Combine each with PathToWeatherData to get a full
            // path.
            Databases = databases;
            PathToWeatherData = pathToWeatherData;
        }

        /// <summary>
        /// Gets or sets filenames of databases
        /// </summary>
        [JsonProperty(PropertyName = "databases")]
        public IList<string> Databases { get; set; }

        /// <summary>
        /// Gets or sets the path to weather data folder
        /// </summary>
        [JsonProperty(PropertyName = "path_to_weather_data")]
        public string PathToWeatherData { get; set; }

    }
}
