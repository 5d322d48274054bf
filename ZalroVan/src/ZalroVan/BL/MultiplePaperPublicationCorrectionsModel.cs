/*
 * Builds the list of per-publication correction models shown for one vessel. The constructor sorts
 * the inherited portfolio by name, ignoring case. LoadCorrectionTree then fetches the vessel's
 * paper publication correction data and sorts it with a chart-name comparer. It drops products
 * that need no node, matches each remaining product to a portfolio item and wraps it in a
 * SinglePaperPublicationCorrectionsModel. The inherited loading and failure flags report progress,
 * and CorrectionModels is assigned only once the collection is fully built or the load has failed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;

namespace ZalroVan.BL
{
    internal class MultiplePaperPublicationCorrectionsModel : MultiplePaperProductCorrectionsModelBase
    {
        public MultiplePaperPublicationCorrectionsModel(int vesselId, IEnumerable<PaperPortfolioItemViewModel> portfolio) : base(vesselId, portfolio)
        {
            // Uses invariant-culture, case-insensitive ordering, so names differing only in case
            // sort together regardless of the machine's culture.
            var comparer = StringComparer.InvariantCultureIgnoreCase;
            Portfolio.Sort((i1, i2) => comparer.Compare(i1.Name, i2.Name));
        }

        public override void LoadCorrectionTree(CorrectionReportType correctionReportType)
        {
            try
            {
                // Resets the flags before any work, and IsPaperChart false marks these nodes as
                // publications rather than charts.
                IsFailedToLoadCorrectionTree = false;
                IsLoadingCorrectionTree = true;
                IsPaperChart = false;

                var correctionModels = new ObservableCollection<SinglePaperProductCorrectionsModelBase>();
                // The last argument is true only for the OpenNotAppliedCorrection report type and
                // false for every other type.
                List<PaperProductWithCorrectionsViewModel> paperProductsWithCorrectionInfo = 
                    UserConfigurationManager.Instance.GetPaperCorrectionsForVessel(
                        VesselId, 
                        PaperProductTypeEnum.PaperPublication, 
                        CorrectionReportType.OpenNotAppliedCorrection == correctionReportType);
                if (paperProductsWithCorrectionInfo != null)
                {
                    var comparer = new PaperChartNamesComparer();
                    paperProductsWithCorrectionInfo.Sort((c1, c2) => comparer.Compare(c1.Name, c2.Name));
                    foreach (var productInfo in paperProductsWithCorrectionInfo)
                    {
                        // A product with a null or empty correction list produces no node.
                        if (productInfo.CorrectionInfo == null || productInfo.CorrectionInfo.Count < 1)
                        {
                            continue;
                        }
                        // For open reports, a product whose corrections all carry DateApplied is
                        // skipped; with three corrections all dated it is skipped, but one undated
                        // correction keeps it.
                        if (CorrectionReportType.OpenNotAppliedCorrection == correctionReportType &&
                            productInfo.CorrectionInfo.All(i => i.DateApplied.HasValue))
                        {
                            continue;
                        }
                        // Matches on both edition date and an exact, case-sensitive name; when
                        // nothing matches, the title and new edition date are passed as null.
                        var portfolioItem = Portfolio != null ? Portfolio.FirstOrDefault(i => i.Edition == productInfo.EditionDate && i.Name == productInfo.Name) : null;
                        var vm = new SinglePaperPublicationCorrectionsModel(VesselId, productInfo.Name, portfolioItem?.Title, productInfo.EditionDate, portfolioItem?.NewEditionDate, productInfo.CorrectionInfo?.ToArray());
                        correctionModels.Add(vm);
                    }
                }

                // Assigned once after the loop, so observers see the complete collection rather
                // than each addition.
                CorrectionModels = correctionModels;

                IsLoadingCorrectionTree = false;
            }
            // ReSharper disable once AccessToDisposedClosure
            catch (Exception)
            {
                // Any exception clears the collection and sets the failure flag, so partial
                // results are never exposed.
                CorrectionModels = null;
                IsLoadingCorrectionTree = false;
                IsFailedToLoadCorrectionTree = true;
            }
        }
    }
}
