namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// VesselDetailsViewModel
    /// </summary>
    public partial class VesselDetailsViewModel : VesselBaseDataViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VesselDetailsViewModel"/> class.
        /// </summary>
        public VesselDetailsViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VesselDetailsViewModel" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="imo">imo.</param>
        /// <param name="name">name.</param>
        /// <param name="customerId">customer_id.</param>
        /// <param name="status">status.</param>
        /// <param name="startDate">start_date.</param>
        /// <param name="email">email.</param>
        /// <param name="erpData">erp_data.</param>
        /// <param name="features">features.</param>
        public VesselDetailsViewModel(int? id = default(int?), int? imo = default(int?), string name = default(string), int? customerId = default(int?), string status = default(string), System.DateTime? startDate = default(System.DateTime?), string email = default(string), Models.VesselErpData erpData = default(Models.VesselErpData), IList<string> features = default(IList<string>))
        : base(id, imo, name, customerId, status, startDate)
        {
            // These assignments only copy the arguments. They do not fill in the derived feature,
            // permission or subscription data that the portal-record constructor builds.
            this.Email = email;
            this.ErpData = erpData;
            // The feature and subscription getters read Features as passed. A null list here gives
            // the same results as a vessel with no features, to the extent that IsListContain
            // allows.
            this.Features = features;
        }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or Sets ErpData
        /// </summary>
        [JsonProperty(PropertyName = "erpData")]
        public VesselErpData ErpData { get; set; }

        /// <summary>
        /// Gets or Sets Features
        /// </summary>
        [JsonProperty(PropertyName = "features")]
        public IList<string> Features { get; set; }
    }
}
