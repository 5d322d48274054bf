/*
 * Loads a vessel's paper-chart corrections through UserConfigurationManager. Each chart with at
 * least one correction becomes a SinglePaperChartCorrectionsModel, given a title and new edition
 * date from the matching portfolio entry. The report type sets the flag passed to the loader and
 * decides whether fully applied charts are skipped. The inherited loading and failure flags and
 * CorrectionModels report progress and the result.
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
    internal class MultiplePaperChartCorrectionsModel : MultiplePaperProductCorrectionsModelBase
    {
        public MultiplePaperChartCorrectionsModel(int vesselId, IEnumerable<PaperPortfolioItemViewModel> portfolio) :
            base(vesselId, portfolio)
        {
        }

        public override void LoadCorrectionTree(CorrectionReportType correctionReportType)
        {
            try
            {
                // Both flags are reset before work starts, so a previous failure does not stay set
                // during a new load.
                IsFailedToLoadCorrectionTree = false;
                IsLoadingCorrectionTree = true;
                IsPaperChart = true;
                var models = new ObservableCollection<SinglePaperProductCorrectionsModelBase>();
                var loadedPaperCharts = UserConfigurationManager.Instance.GetPaperCorrectionsForVessel(VesselId,
                    PaperProductTypeEnum.PaperChart,
                    CorrectionReportType.OpenNotAppliedCorrection == correctionReportType);
                if (loadedPaperCharts != null)
                {
                    var paperChartNamesComparer = new PaperChartNamesComparer();
                    // The charts are sorted by name with PaperChartNamesComparer before the loop,
                    // so the models are added in that order.
                    loadedPaperCharts.Sort((c1, c2) => paperChartNamesComparer.Compare(c1.Name, c2.Name));
                    foreach (var paperChartInfo in loadedPaperCharts)
                    {
                        if (paperChartInfo.CorrectionInfo == null || paperChartInfo.CorrectionInfo.Count < 1)
                            continue;
                        if (CorrectionReportType.OpenNotAppliedCorrection == correctionReportType)
                        {
                            // For the open-not-applied report, a chart whose every correction has
                            // an applied date has nothing open and is left out.
                            if (paperChartInfo.CorrectionInfo.All(i => i.DateApplied != null))
                                continue;
                        }
                        // A portfolio match needs both the same edition date and the same name.
                        // Without one, the title and new edition date are passed as null.
                        var correspondingPortfolioChart =
                            Portfolio == null
                                ? null
                                : Portfolio.FirstOrDefault(
                                    i => i.Edition == paperChartInfo.EditionDate && i.Name == paperChartInfo.Name);
                        var paperChartModel =
                            new SinglePaperChartCorrectionsModel(VesselId, paperChartInfo.Name,
                                correspondingPortfolioChart?.Title, paperChartInfo.EditionDate,
                                correspondingPortfolioChart?.NewEditionDate, paperChartInfo.CorrectionInfo == null
                                    ? null
                                    : paperChartInfo.CorrectionInfo.ToArray());
                        models.Add(paperChartModel);
                    }
                }
                // CorrectionModels is only replaced once the loop ends, so a partly built list is
                // never assigned.
                CorrectionModels = models;
                IsLoadingCorrectionTree = false;
            }
            catch (Exception)
            {
                // Any exception leaves no models, clears the loading flag and marks the load as
                // failed.
                CorrectionModels = null;
                IsLoadingCorrectionTree = false;
                IsFailedToLoadCorrectionTree = true;
            }
        }
    }
}
