using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Information about field to be changed
    /// </summary>
    public partial class FieldChangeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the FieldChangeViewModel class.
        /// </summary>
        public FieldChangeViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FieldChangeViewModel class.
        /// </summary>
        public FieldChangeViewModel(string fieldName = default(string))
        {
            // Carries only the field name.
            FieldName = fieldName;
        }

        /// <summary>
        /// Gets or sets name of field to be changed
        /// </summary>
        [JsonProperty(PropertyName = "fieldName")]
        public string FieldName { get; set; }
    }
}
