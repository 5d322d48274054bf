namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation parameters for a CSV file.
    /// </summary>
    public class QuotationParametersForCsvFileViewModel : QuotationParametersViewModel
    {
        /// <summary>Initializes a new instance of the QuotationParametersForCsvFileViewModel class.</summary>
        public QuotationParametersForCsvFileViewModel() { }

        /// <summary>Initializes a new instance of the QuotationParametersForCsvFileViewModel class.</summary>
        public QuotationParametersForCsvFileViewModel(string wishedCurrency = default(string), IList<GroupInfoViewModel> productCategories = default(IList<GroupInfoViewModel>), FileInformationViewModel fileInformation = default(FileInformationViewModel))
            : base(wishedCurrency, productCategories)
        {
            FileInformation = fileInformation;
        }

        [JsonProperty(PropertyName = "fileInformation")]
        public FileInformationViewModel FileInformation { get; set; }
    }
}
