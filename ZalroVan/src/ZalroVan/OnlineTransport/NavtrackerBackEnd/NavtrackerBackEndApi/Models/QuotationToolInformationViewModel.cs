namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Choices offered by the quotation tool.
    /// </summary>
    public class QuotationToolInformationViewModel
    {
        /// <summary>Initializes a new instance of the QuotationToolInformationViewModel class.</summary>
        public QuotationToolInformationViewModel() { }

        /// <summary>Initializes a new instance of the QuotationToolInformationViewModel class.</summary>
        public QuotationToolInformationViewModel(IList<string> databases = default(IList<string>), IList<string> currencies = default(IList<string>), IList<int?> licensingPeriods = default(IList<int?>))
        {
            Databases = databases;
            Currencies = currencies;
            LicensingPeriods = licensingPeriods;
        }

        [JsonProperty(PropertyName = "databases")]
        public IList<string> Databases { get; set; }

        [JsonProperty(PropertyName = "currencies")]
        public IList<string> Currencies { get; set; }

        [JsonProperty(PropertyName = "licensingPeriods")]
        public IList<int?> LicensingPeriods { get; set; }
    }
}
