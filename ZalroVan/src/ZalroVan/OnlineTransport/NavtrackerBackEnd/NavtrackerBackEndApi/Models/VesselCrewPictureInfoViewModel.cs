namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Reference to one crew picture, given by its id, title and path.
    /// </summary>
    public class VesselCrewPictureInfoViewModel
    {
        /// <summary>Initializes a new instance of the VesselCrewPictureInfoViewModel class.</summary>
        public VesselCrewPictureInfoViewModel() { }
        /// <summary>Initializes a new instance of the VesselCrewPictureInfoViewModel class.</summary>
        public VesselCrewPictureInfoViewModel(int? id = default(int?), string title = default(string), string uriPath = default(string))
        {
            Id = id;
            Title = title;
            // UriPath is kept as a string. It is not parsed into a Uri here.
            UriPath = uriPath;
        }

        /// <summary>Gets or sets the Id.</summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>Gets or sets the Title.</summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>Gets or sets the UriPath.</summary>
        [JsonProperty(PropertyName = "uriPath")]
        public string UriPath { get; set; }
    }
}
