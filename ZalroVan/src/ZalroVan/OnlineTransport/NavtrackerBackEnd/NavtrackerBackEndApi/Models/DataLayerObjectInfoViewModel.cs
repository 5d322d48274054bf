using System;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The attribute is placed before the doc comment, so the summary below does not attach to the
    /// class.
    /// </summary>
    [Serializable]
    /// <summary>
    /// The data layer object info view model.
    /// </summary>
    public class DataLayerObjectInfoViewModel
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLayerObjectInfoViewModel" /> class.
        /// </summary>
        public DataLayerObjectInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLayerObjectInfoViewModel" /> class.
        /// </summary>
        public DataLayerObjectInfoViewModel(int? id = default(int?), int? layerId = default(int?), string name = default(string), string description = default(string), bool? isEditable = default(bool?), DateTime? updateTime = default(DateTime?), GeographyInfo geographyInfo = default(GeographyInfo))
        {
            Id = id;
            LayerId = layerId;
            Name = name;
            Description = description;
            IsEditable = isEditable;
            UpdateTime = updateTime;
            GeographyInfo = geographyInfo;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value> The Id. </value>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the LayerId.
        /// </summary>
        /// <value> The LayerId. </value>
        [JsonProperty(PropertyName = "layerId")]
        public int? LayerId { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value> The Name. </value>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value> The Description. </value>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the IsEditable.
        /// </summary>
        /// <value> The IsEditable. </value>
        [JsonProperty(PropertyName = "isEditable")]
        public bool? IsEditable { get; set; }

        /// <summary>
        /// Gets or sets the UpdateTime.
        /// </summary>
        /// <value> The UpdateTime. </value>
        [JsonProperty(PropertyName = "updateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Gets or sets the GeographyInfo.
        /// </summary>
        /// <value> The GeographyInfo. </value>
        [JsonProperty(PropertyName = "geographyInfo")]
        public GeographyInfo GeographyInfo { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so it serializes under its own name, "VisualStyle".
        /// </summary>
        public string VisualStyle { get; set; }

        #endregion
    }
}
