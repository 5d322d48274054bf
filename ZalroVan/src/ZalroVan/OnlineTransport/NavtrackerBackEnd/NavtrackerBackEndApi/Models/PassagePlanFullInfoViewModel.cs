namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A passage plan with its ports and its PDF rendering.
    /// </summary>
    public class PassagePlanFullInfoViewModel : PassagePlanMetaInfoViewModel
    {
        /// <summary>Initializes a new instance of the PassagePlanFullInfoViewModel class.</summary>
        public PassagePlanFullInfoViewModel() { }

        /// <summary>Initializes a new instance of the PassagePlanFullInfoViewModel class.</summary>
        public PassagePlanFullInfoViewModel(int? id = default(int?), string name = default(string), DateTime? creationDate = default(DateTime?), DateTime? departureTime = default(DateTime?), DateTime? arrivalTime = default(DateTime?), string departurePort = default(string), string arrivalPort = default(string), byte[] passagePlanPdf = default(byte[]))
            : base(id, name, creationDate, departureTime, arrivalTime)
        {
            DeparturePort = departurePort;
            ArrivalPort = arrivalPort;
            PassagePlanPdf = passagePlanPdf;
        }

        [JsonProperty(PropertyName = "departurePort")]
        public string DeparturePort { get; set; }

        [JsonProperty(PropertyName = "arrivalPort")]
        public string ArrivalPort { get; set; }

        [JsonProperty(PropertyName = "passagePlanPdf")]
        public byte[] PassagePlanPdf { get; set; }
    }
}
