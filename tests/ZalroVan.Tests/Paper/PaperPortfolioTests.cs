using System;
using System.Linq;
using Xunit;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.Paper
{
    /// <summary>
    /// The paper portfolio (J24) through the program's transport against the back-end stand-in.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class PaperPortfolioTests
    {
        private const int Crest = 103;

        /// <summary>
        /// A chart added in the editor is in the portfolio after the save; saving the portfolio
        /// without it takes it out again.
        /// </summary>
        [Fact]
        public void AnEditedPortfolioIsSavedAndReadBack()
        {
            var transport = OnlineSession.SignedIn();
            var saved = transport.GetVesselEditedPaperPortfolio(Crest).ToList();
            var added = new EditedPaperPortfolioItemViewModel("2182A", (int)PaperProductTypeEnum.PaperChart, 1,
                new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc), 10, 2024, status: (int)EditedPaperPortfolioItemStatusEnum.Ordered, isCancelled: false);
            try
            {
                Assert.True(transport.SetVesselPaperPortfolio(Crest, saved.Concat(new[] { added }).ToList()));

                var item = Assert.Single(transport.GetVesselPaperPortfolio(Crest), i => i.ProductId == "2182A");
                Assert.Equal(new DateTime(2024, 3, 1), item.EditionDate.Value.Date);
                Assert.Equal((int)PaperProductTypeEnum.PaperChart, item.ProductType);
                Assert.Contains(transport.GetVesselEditedPaperPortfolio(Crest), i => i.ProductId == "2182A" && i.Status == (int)EditedPaperPortfolioItemStatusEnum.Ordered);
            }
            finally
            {
                Assert.True(transport.SetVesselPaperPortfolio(Crest, saved));
            }
            Assert.DoesNotContain(transport.GetVesselPaperPortfolio(Crest), i => i.ProductId == "2182A");
        }
    }
}
