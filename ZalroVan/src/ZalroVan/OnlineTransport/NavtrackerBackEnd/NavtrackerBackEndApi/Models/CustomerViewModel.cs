using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Information about the customer
    /// </summary>
    public partial class CustomerViewModel
    {
        /// <summary>
        /// Initializes a new instance of the CustomerViewModel class.
        /// </summary>
        public CustomerViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomerViewModel class.
        /// </summary>
        public CustomerViewModel(int? id = default(int?), string name = default(string), int? parentId = default(int?), bool? canEditUsers = default(bool?))
        {
            // A null ParentId may be sent by the server.
            Id = id;
            Name = name;
            ParentId = parentId;
            CanEditUsers = canEditUsers;
        }

        /// <summary>
        /// Gets or sets id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets parentId
        /// </summary>
        [JsonProperty(PropertyName = "parentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Gets or sets canEditUsers
        /// </summary>
        [JsonProperty(PropertyName = "canEditUsers")]
        public bool? CanEditUsers { get; set; }
    }
}
