using System.Collections.Generic;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The notification services additional info view model.
    /// </summary>
    public class NotificationServicesAdditionalInfoViewModel
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationServicesAdditionalInfoViewModel" /> class.
        /// </summary>
        public NotificationServicesAdditionalInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationServicesAdditionalInfoViewModel" /> class.
        /// </summary>
        public NotificationServicesAdditionalInfoViewModel(IDictionary<int, string> servicesNames = default(IDictionary<int, string>), IDictionary<int, string> typesNames = default(IDictionary<int, string>), IList<int?> readonlyServicesIds = default(IList<int?>))
        {
            // Both name maps are keyed by integer id, and the arguments are stored as passed.
            ServicesNames = servicesNames;
            TypesNames = typesNames;
            // The list allows null entries because its element type is int?.
            ReadonlyServicesIds = readonlyServicesIds;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the ServicesNames.
        /// </summary>
        /// <value> The ServicesNames. </value>
        [JsonProperty(PropertyName = "servicesNames")]
        public IDictionary<int, string> ServicesNames { get; set; }

        /// <summary>
        /// Gets or sets the TypesNames.
        /// </summary>
        /// <value> The TypesNames. </value>
        [JsonProperty(PropertyName = "typesNames")]
        public IDictionary<int, string> TypesNames { get; set; }

        /// <summary>
        /// Gets or sets the ReadonlyServicesIds.
        /// </summary>
        /// <value> The ReadonlyServicesIds. </value>
        [JsonProperty(PropertyName = "readonlyServicesIds")]
        public IList<int?> ReadonlyServicesIds { get; set; }

        #endregion
    }
}
