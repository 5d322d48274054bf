using System;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// One weather grid: raw bytes plus width, height, region and forecast time.
    /// </summary>
    public class GriddedWeatherElementData
    {
        public GriddedWeatherElementData()
        {
        }

        /// <summary>
        /// Nothing checks that the byte count fits GridWidth times GridHeight; for example, a 10 by
        /// 20 grid has 200 cells.
        /// </summary>
        public GriddedWeatherElementData(byte[] data = default(byte[]), DateTime? forecastTime = default(DateTime?), Region region = default(Region), int? gridWidth = default(int?), int? gridHeight = default(int?))
        {
            // The byte array is carried as base64 in the JSON and held by reference.
            Data = data;
            ForecastTime = forecastTime;
            Region = region;
            GridWidth = gridWidth;
            // Both dimensions are nullable, so check them for null before using them to size
            // anything.
            GridHeight = gridHeight;
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Gets or sets the forecast time.
        /// </summary>
        [JsonProperty(PropertyName = "forecastTime")]
        public DateTime? ForecastTime { get; set; }

        /// <summary>
        /// Gets or sets the region.
        /// </summary>
        [JsonProperty(PropertyName = "region")]
        public Region Region { get; set; }

        /// <summary>
        /// Gets or sets width of the grid.
        /// </summary>
        [JsonProperty(PropertyName = "gridWidth")]
        public int? GridWidth { get; set; }

        /// <summary>
        /// Gets or sets height of the grid.
        /// </summary>
        [JsonProperty(PropertyName = "gridHeight")]
        public int? GridHeight { get; set; }
    }
}
