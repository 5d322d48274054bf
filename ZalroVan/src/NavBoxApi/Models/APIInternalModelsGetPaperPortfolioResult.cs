namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds the paper portfolio together with a flag saying whether it still holds unsynced or
    /// draft edits.
    /// </summary>
    public class APIInternalModelsGetPaperPortfolioResult
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetPaperPortfolioResult class.
        /// </summary>
        public APIInternalModelsGetPaperPortfolioResult() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsGetPaperPortfolioResult class.
        /// </summary>
        public APIInternalModelsGetPaperPortfolioResult(IList<NavBoxPortalServiceEditedPaperPortfolioItem> paperPortfolio = default(IList<NavBoxPortalServiceEditedPaperPortfolioItem>), bool? isPaperPortfolioDraft = default(bool?))
        {
            // The list may be null. A false or null draft flag does not by itself mean the list is
            // non-empty.
            PaperPortfolio = paperPortfolio;
            IsPaperPortfolioDraft = isPaperPortfolioDraft;
        }

        /// <summary>
        /// Gets or sets the list of products from paper portfolio
        /// </summary>
        [JsonProperty(PropertyName = "paper_portfolio")]
        public IList<NavBoxPortalServiceEditedPaperPortfolioItem> PaperPortfolio { get; set; }

        /// <summary>
        /// Gets or sets indicates if edited portfolio includes (true) paper
        /// products that weren't synced (yet) with web service or the
        /// edittedportfolio is draft.
        /// </summary>
        [JsonProperty(PropertyName = "is_paper_portfolio_draft")]
        public bool? IsPaperPortfolioDraft { get; set; }

    }
}
