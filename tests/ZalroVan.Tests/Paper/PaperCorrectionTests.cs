using System;
using System.Linq;
using System.Text;
using Xunit;
using ZalroVan.BL;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.Paper
{
    /// <summary>
    /// Paper corrections through the program's transport against the back-end stand-in, and
    /// the correction models' rules.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class PaperCorrectionTests
    {
        private const int Aurora = 101;
        private static readonly DateTime ChartEdition = new DateTime(2022, 5, 12, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Chart 1406 has two corrections since its initial week: once the older is marked applied,
        /// only the newer is listed as not applied, and the portfolio shows the applied one as the
        /// last, by the week it was published in.
        /// </summary>
        [Fact]
        public void ChartCorrectionsAreListedFilteredAndMarkedApplied()
        {
            var transport = OnlineSession.SignedIn();
            var corrections = transport.GetPaperProductCorrections(Aurora, PaperProductTypeEnum.PaperChart, "1406", ChartEdition);
            Assert.Equal(new int?[] { 1201, 1377 }, corrections.Select(c => c.NmNumber));
            var charts = transport.GetPaperProductCorrectionsForVessel(Aurora, PaperProductTypeEnum.PaperChart, false);
            Assert.DoesNotContain(charts, p => p.Name == "NP1");

            // The loaded list, newest first, as the model holds it: the newer can't be applied first.
            var model = new SinglePaperChartCorrectionsModel(Aurora, "1406", null, ChartEdition, null, corrections.Reverse().ToArray());
            Assert.False(model.IsCorrectionCanBeApplied(model.Corrections[0]));
            Assert.Equal("1377(T)/25", model.Corrections[0].CorrectionString);

            try
            {
                Assert.True(transport.SetPaperCorrectionState(Aurora, PaperProductTypeEnum.PaperChart, "1406", ChartEdition, 2025, 1201, true));

                var notApplied = Assert.Single(transport.GetPaperProductCorrectionsForVessel(Aurora, PaperProductTypeEnum.PaperChart, true), p => p.Name == "1406");
                Assert.Equal(1377, Assert.Single(notApplied.CorrectionInfo).NmNumber);
                var item = Assert.Single(transport.GetVesselPaperPortfolio(Aurora), i => i.ProductId == "1406");
                Assert.Equal((2025, 10, 1201), (item.LastAppliedCorrectionYear, item.LastAppliedCorrectionWeek, item.LastAppliedCorrectionNumber));
                Assert.False(item.IsUpToDate);
            }
            finally
            {
                transport.SetPaperCorrectionState(Aurora, PaperProductTypeEnum.PaperChart, "1406", ChartEdition, 2025, 1201, false);
            }
        }

        /// <summary>
        /// A publication's correction is set by its year and week: the week goes where a chart's
        /// notice number goes.
        /// </summary>
        [Fact]
        public void APublicationCorrectionIsMarkedAppliedByItsWeek()
        {
            var transport = OnlineSession.SignedIn();
            var edition = new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            try
            {
                Assert.True(transport.SetPaperCorrectionState(Aurora, PaperProductTypeEnum.PaperPublication, "NP1", edition, 2025, 8, true));
                Assert.NotNull(Assert.Single(transport.GetPaperProductCorrections(Aurora, PaperProductTypeEnum.PaperPublication, "NP1", edition)).DateApplied);
            }
            finally
            {
                transport.SetPaperCorrectionState(Aurora, PaperProductTypeEnum.PaperPublication, "NP1", edition, 2025, 8, false);
            }
        }

        [Theory]
        [InlineData(10, "NtM 1201/2025", "NtM 1377/2025")]
        [InlineData(12, "NtM 1377/2025", "NtM 1201/2025")]
        public void TheWeeklyNtMReportHoldsTheNoticesOfItsWeek(int week, string listed, string notListed)
        {
            var text = Encoding.Latin1.GetString(OnlineSession.SignedIn().GetVesselWeeklyNtMReport(Aurora, 2025, week));

            Assert.StartsWith("%PDF", text);
            Assert.Contains(listed, text);
            Assert.DoesNotContain(notListed, text);
        }

        /// <summary>
        /// In the corrections tree a publication's corrections, newest first, are told apart by
        /// week even where their notice numbers are the same.
        /// </summary>
        [Fact]
        public void TreePublicationCorrectionsGoByWeek()
        {
            var model = new SinglePaperPublicationCorrectionsModel(Aurora, "NP1", null, null, null, new[]
            {
                new CorrectionInfoViewModel(3, 2025, 10, 2025, "Update"),
                new CorrectionInfoViewModel(3, 2025, 8, 2025, "Update"),
            });

            Assert.Equal(new[] { "wk10/25", "wk8/25" }, model.Corrections.Select(c => c.CorrectionString));
            Assert.False(model.IsCorrectionCanBeApplied(model.Corrections[0]));
            Assert.True(model.IsCorrectionCanBeApplied(model.Corrections[1]));
        }
    }
}
