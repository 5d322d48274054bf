/*
 * Route-file quotation parameters, used as Parameters by QuotationForRouteFilesRequest and
 * QuotationReportForRoutesRequest. The constructor hands the currency and product categories to
 * QuotationParametersViewModel, then sets the corridor width, the IsPreferPays flag and the route
 * files.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Quotation parameters for route files.
    /// </summary>
    public class QuotationParametersForRoutesViewModel : QuotationParametersViewModel
    {
        /// <summary>Initializes a new instance of the QuotationParametersForRoutesViewModel class.</summary>
        public QuotationParametersForRoutesViewModel() { }

        /// <summary>Initializes a new instance of the QuotationParametersForRoutesViewModel class.</summary>
        public QuotationParametersForRoutesViewModel(string wishedCurrency = default(string), IList<GroupInfoViewModel> productCategories = default(IList<GroupInfoViewModel>), double? corridorWidth = default(double?), bool? isPreferPays = default(bool?), IList<FileInformationViewModel> files = default(IList<FileInformationViewModel>))
            : base(wishedCurrency, productCategories)
        {
            // These assignments run after the base constructor has set wishedCurrency and
            // productCategories.
            CorridorWidth = corridorWidth;
            IsPreferPays = isPreferPays;
            Files = files;
        }

        /// <summary>
        /// Same JSON name and type as the CorridorWidth in ProductsForRoutesRequest, so a width
        /// carries over unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "corridorWidth")]
        public double? CorridorWidth { get; set; }

        /// <summary>
        /// Being nullable, this flag has three states: true, false, or not given.
        /// </summary>
        [JsonProperty(PropertyName = "isPreferPays")]
        public bool? IsPreferPays { get; set; }

        /// <summary>
        /// Holds a list with one entry per route file, where QuotationParametersForCsvFileViewModel
        /// holds a single FileInformation.
        /// </summary>
        [JsonProperty(PropertyName = "files")]
        public IList<FileInformationViewModel> Files { get; set; }
    }
}
