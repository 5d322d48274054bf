namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Two optional billing flags for a vessel.
    /// </summary>
    public class VesselErpData
    {
        /// <summary>Initializes a new instance of the VesselErpData class.</summary>
        public VesselErpData() { }
        /// <summary>Initializes a new instance of the VesselErpData class.</summary>
        public VesselErpData(bool? preferPays = default(bool?), bool? fixedFee = default(bool?))
        {
            // A null value means the flag was not sent, which is distinct from false.
            PreferPays = preferPays;
            FixedFee = fixedFee;
        }

        /// <summary>Gets or sets the PreferPays.</summary>
        [JsonProperty(PropertyName = "preferPays")]
        public bool? PreferPays { get; set; }

        /// <summary>Gets or sets the FixedFee.</summary>
        [JsonProperty(PropertyName = "fixedFee")]
        public bool? FixedFee { get; set; }
    }
}
