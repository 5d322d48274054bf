using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// File Information
    /// </summary>
    public partial class FileInformationViewModel
    {
        /// <summary>
        /// Initializes a new instance of the FileInformationViewModel class.
        /// </summary>
        public FileInformationViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FileInformationViewModel class.
        /// </summary>
        public FileInformationViewModel(string name = default(string), byte[] content = default(byte[]))
        {
            Name = name;
            Content = content;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Content is a byte array, which Newtonsoft serializes as base64.
        /// </summary>
        [JsonProperty(PropertyName = "content")]
        public byte[] Content { get; set; }
    }
}
