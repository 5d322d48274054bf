using System.Collections.Generic;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Map layer node; layers nest through SubLayers, so one instance can describe a whole tree.
    /// </summary>
    public class DataLayerInfoViewModel
    {
        public DataLayerInfoViewModel()
        {
        }

        /// <summary>
        /// The sub-layer list is kept by reference and is not copied.
        /// </summary>
        public DataLayerInfoViewModel(int? id = default(int?), string name = default(string), string description = default(string), bool? isEditable = default(bool?), string visualStyle = default(string), IList<DataLayerInfoViewModel> subLayers = default(IList<DataLayerInfoViewModel>))
        {
            Id = id;
            Name = name;
            Description = description;
            // Nullable, so an absent flag stays distinct from an explicit false.
            IsEditable = isEditable;
            VisualStyle = visualStyle;
            // Null or an empty list both mean no children; code that walks the tree must handle
            // both and must not assume a fixed depth.
            SubLayers = subLayers;
        }

        /// <summary>
        /// Gets or sets the layer id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the layer name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the layer description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is editable.
        /// </summary>
        [JsonProperty(PropertyName = "isEditable")]
        public bool? IsEditable { get; set; }

        /// <summary>
        /// Gets or sets the visual style.
        /// </summary>
        [JsonProperty(PropertyName = "visualStyle")]
        public string VisualStyle { get; set; }

        /// <summary>
        /// Gets or sets the sub layers.
        /// </summary>
        [JsonProperty(PropertyName = "subLayers")]
        public IList<DataLayerInfoViewModel> SubLayers { get; set; }
    }
}
