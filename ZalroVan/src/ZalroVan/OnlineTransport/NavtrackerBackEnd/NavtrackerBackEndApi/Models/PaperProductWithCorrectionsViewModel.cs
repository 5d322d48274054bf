namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// A paper chart or publication edition with its corrections.
    /// </summary>
    public class PaperProductWithCorrectionsViewModel
    {
        /// <summary>Initializes a new instance of the PaperProductWithCorrectionsViewModel class.</summary>
        public PaperProductWithCorrectionsViewModel() { }

        /// <summary>Initializes a new instance of the PaperProductWithCorrectionsViewModel class.</summary>
        public PaperProductWithCorrectionsViewModel(string name = default(string), DateTime? editionDate = default(DateTime?), int? productType = default(int?), IList<CorrectionInfoViewModel> correctionInfo = default(IList<CorrectionInfoViewModel>))
        {
            Name = name;
            EditionDate = editionDate;
            ProductType = productType;
            CorrectionInfo = correctionInfo;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "editionDate")]
        public DateTime? EditionDate { get; set; }

        [JsonProperty(PropertyName = "productType")]
        public int? ProductType { get; set; }

        [JsonProperty(PropertyName = "correctionInfo")]
        public IList<CorrectionInfoViewModel> CorrectionInfo { get; set; }
    }
}
