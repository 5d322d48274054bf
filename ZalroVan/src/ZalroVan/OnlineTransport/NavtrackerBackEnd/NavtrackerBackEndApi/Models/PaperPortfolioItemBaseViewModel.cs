namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A paper chart or publication in a vessel portfolio. ProductType is 1 for a chart and 2 for
    /// a publication.
    /// </summary>
    public class PaperPortfolioItemBaseViewModel
    {
        /// <summary>Initializes a new instance of the PaperPortfolioItemBaseViewModel class.</summary>
        public PaperPortfolioItemBaseViewModel() { }

        /// <summary>Initializes a new instance of the PaperPortfolioItemBaseViewModel class.</summary>
        public PaperPortfolioItemBaseViewModel(string productId = default(string), int? productType = default(int?), int? paperProductTypeId = default(int?), DateTime? editionDate = default(DateTime?), int? initialCorrectionWeek = default(int?), int? initialCorrectionYear = default(int?))
        {
            ProductId = productId;
            ProductType = productType;
            PaperProductTypeId = paperProductTypeId;
            EditionDate = editionDate;
            InitialCorrectionWeek = initialCorrectionWeek;
            InitialCorrectionYear = initialCorrectionYear;
        }

        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; }

        [JsonProperty(PropertyName = "productType")]
        public int? ProductType { get; set; }

        [JsonProperty(PropertyName = "paperProductTypeId")]
        public int? PaperProductTypeId { get; set; }

        [JsonProperty(PropertyName = "editionDate")]
        public DateTime? EditionDate { get; set; }

        [JsonProperty(PropertyName = "initialCorrectionWeek")]
        public int? InitialCorrectionWeek { get; set; }

        [JsonProperty(PropertyName = "initialCorrectionYear")]
        public int? InitialCorrectionYear { get; set; }
    }
}
