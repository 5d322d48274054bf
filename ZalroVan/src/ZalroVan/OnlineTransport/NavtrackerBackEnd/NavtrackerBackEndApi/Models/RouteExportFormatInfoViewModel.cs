namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// A format that routes can be exported in; Format is the name GetRouteData takes.
    /// </summary>
    public class RouteExportFormatInfoViewModel
    {
        /// <summary>Initializes a new instance of the RouteExportFormatInfoViewModel class.</summary>
        public RouteExportFormatInfoViewModel() { }

        /// <summary>Initializes a new instance of the RouteExportFormatInfoViewModel class.</summary>
        public RouteExportFormatInfoViewModel(string format = default(string), string name = default(string), string extension = default(string))
        {
            Format = format;
            Name = name;
            Extension = extension;
        }

        [JsonProperty(PropertyName = "format")]
        public string Format { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "extension")]
        public string Extension { get; set; }
    }
}
