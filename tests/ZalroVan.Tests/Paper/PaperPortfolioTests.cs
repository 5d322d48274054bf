using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;
using ZalroVan.BL;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;
using ZalroVan.UI.Models;

namespace ZalroVan.Tests.Paper
{
    /// <summary>
    /// The paper portfolio through the program's transport against the back-end stand-in.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class PaperPortfolioTests
    {
        private const int Aurora = 101;
        private const int Crest = 103;

        /// <summary>
        /// The paper tab shows each item of the Northwind Aurora with its title from the served
        /// chart catalog's paper groups, and chart 1406's last applied correction with the type the
        /// catalog gives it (an Update, so with no tag). (Its ShowPortfolio runs without WPF; the
        /// tab itself, and the sub-model's load, which reads CurrentConfiguration, can't be made here.)
        /// </summary>
        [Fact]
        public void PaperItemsShowTheirCatalogTitlesAndCorrections()
        {
            ZalroVan.Tests.ProductCatalog.ProductCatalogLoaderTests.LoadServedCatalog();
            var transport = OnlineSession.SignedIn();
            var edition = new DateTime(2022, 5, 12, 0, 0, 0, DateTimeKind.Utc);
            Assert.True(transport.SetPaperCorrectionState(Aurora, PaperProductTypeEnum.PaperChart, "1406", edition, 2025, 1201, true));
            try
            {
                var portfolio = transport.GetVesselPaperPortfolio(Aurora).ToList();
                var model = new VesselPaperProductsSubModel();
                typeof(VesselPaperProductsSubModel).GetProperty(nameof(model.PaperChartsPortfolio)).SetValue(model, portfolio.Where(p => p.ProductType == 1).ToList());
                typeof(VesselPaperProductsSubModel).GetProperty(nameof(model.PaperPublicationsPortfolio)).SetValue(model, portfolio.Where(p => p.ProductType == 2).ToList());
                var tab = (VesselPaperProductsSubViewModel)RuntimeHelpers.GetUninitializedObject(typeof(VesselPaperProductsSubViewModel));

                typeof(VesselPaperProductsSubViewModel).GetMethod("ShowPortfolio", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tab, new object[] { model });

                var chart = Assert.Single(tab.PaperCharts);
                Assert.Equal("Dover Strait", chart.Title);
                Assert.Equal("1201/25", chart.CorrectionString);
                Assert.Equal("Sailing directions", Assert.Single(tab.PaperPublications).Title);
            }
            finally
            {
                transport.SetPaperCorrectionState(Aurora, PaperProductTypeEnum.PaperChart, "1406", edition, 2025, 1201, false);
            }
        }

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
