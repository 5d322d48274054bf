using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;


namespace ZalroVan.BL
{
    /// <summary>
    /// Chart corrections are matched and stored by correction year and notice number.
    /// </summary>
    internal class SinglePaperChartCorrectionsModel : SinglePaperProductCorrectionsModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vesselId">Vessel ID</param>
        /// <param name="chartName">Chart name</param>
        /// <param name="title">Chart descriptive name</param>
        /// <param name="editionDate">Chart edition date</param>
        /// <param name="newEditionDate">New chart edition date</param>
        public SinglePaperChartCorrectionsModel(int vesselId, string chartName, string title, DateTime? editionDate, DateTime? newEditionDate)
            : base(vesselId, chartName, title, editionDate, newEditionDate)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vesselId">Vessel ID</param>
        /// <param name="paperPortfolioItem">Paper Chart portfolio item reference</param>
        /// <param name="title">Title of PaperChartModel, displayed in correction window title</param>
        public SinglePaperChartCorrectionsModel(int vesselId, PaperPortfolioItemModel paperPortfolioItem, string title)
            : base(vesselId, paperPortfolioItem, title)
        {

        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vesselId">Vessel ID</param>
        /// <param name="chartName">Chart name</param>
        /// <param name="title">Chart descriptive name</param>
        /// <param name="editionDate">Chart edition date</param>
        /// <param name="newEditionDate">New chart edition date</param>
        /// <param name="corrections">Paper chart correction from API call</param>
        public SinglePaperChartCorrectionsModel(int vesselId, string chartName, string title, DateTime? editionDate, DateTime? newEditionDate, CorrectionInfoViewModel[] corrections)
            : base(vesselId, chartName, title, editionDate, newEditionDate, corrections)
        {
        }

        /// <summary>
        /// Loads corrections for a concrete chart
        /// </summary>
        public override void LoadCorrections()
        {
            try
            {
                IsLoadingData = true;
                // Load all corrections for specified product
                IList<CorrectionInfoViewModel> corrections = UserConfigurationManager.Instance.GetPaperCorrections(VesselId, Name,
                    PaperProductTypeEnum.PaperChart, EditionDate);
                // The list is reversed before the existing-items check, so a new list is built in
                // reversed order.
                if (corrections != null)
                    corrections = corrections.Reverse().ToList();

                // While a list is already shown, items are updated in place, which keeps the bound
                // objects and their state. Corrections that have no match are not added here.
                if (Corrections != null && 0 < Corrections.Count && corrections != null && 0 < corrections.Count)
                {
                    // Update data instead of replacing
                    foreach (var correctionInfo in corrections)
                    {
                        var correction = Corrections.FirstOrDefault(c => c.CorrectionYear == correctionInfo.Year && c.Number == correctionInfo.NmNumber);
                        if (correction != null)
                            correction.UpdateCorrectionInfo(correctionInfo);
                    }
                    // In-place updates do not replace the collection, so bindings are told to
                    // refresh by hand.
                    RaisePropertyChanged("Corrections");
                }
                else
                {
                    // If there are no corrections or there are no corrections in collection, replace list of correction with another collection
                    Corrections = corrections != null
                        ? new BindingList<PaperProductCorrectionModel>(
                            corrections.Select(c => new PaperProductCorrectionModel(c, new WeakReference<SinglePaperProductCorrectionsModelBase>(this), false)).ToList())
                        : null;
                }

                // Update paper chart or paper pub model 'UpToDate' flag
                if (PaperPortfolioItem != null && Corrections != null)
                {
                    // The flag is true only when every correction is applied. An empty list
                    // counts as all applied.
                    PaperPortfolioItem.IsUpToDate = Corrections.All(c => c.IsApplied);
                }

            }
            catch (Exception e)
            {
                // After a failure the list is cleared rather than left partly updated.
                Corrections = null;
            }
            finally
            {
                IsLoadingData = false;
            }

        }

        /// <summary>
        /// Loads correction images for a concrete chart
        /// </summary>
        public override void LoadCorrectionImages(PaperProductCorrectionModel correctionModel)
        {
            // A null model is ignored without changing any loading state.
            if (correctionModel == null)
                return;
            try
            {
                correctionModel.IsLoadingData = true;

                // Load correction images for specified product
                var images = UserConfigurationManager.Instance.GetPaperChartCorrectionImages(VesselId, Name,
                    EditionDate ?? DateTime.MinValue, correctionModel.CorrectionYear, correctionModel.Number);
                // A null result means the load failed, while an empty list means no images exist;
                // the two give different flags.
                correctionModel.CorrectionImages = images != null ? images.ToList() : new List<PaperChartCorrectionImage>();
                correctionModel.IsNotAvailable = images != null && images.Count < 1;
                correctionModel.IsLoadingFailed = images == null;

            }
            catch (Exception e)
            {
                correctionModel.CorrectionImages = new List<PaperChartCorrectionImage>();
                correctionModel.IsLoadingFailed = true;
            }
            finally
            {
                correctionModel.IsLoadingData = false;
            }

        }

        /// <summary>
        /// Sets paper product correction state
        /// </summary>
        /// <param name="correction">Correction</param>
        /// <param name="isApplied">Is applied</param>
        /// <returns>True if state successfully set</returns>
        public override bool SetPaperProductCorrectionState(PaperProductCorrectionModel correction, bool isApplied)
        {
            try
            {
                // Charts identify a correction by year and notice number, and a missing edition
                // date is sent as DateTime.MinValue.
                bool result = UserConfigurationManager.Instance.SetPaperCorrectionState(VesselId, Name,
                    PaperProductTypeEnum.PaperChart, EditionDate ?? DateTime.MinValue, correction.CorrectionYear, correction.Number, isApplied);
                // Update 'last applied correction week', 'last applied correction year' and 'last applied correction number'
                if (result && isApplied && PaperPortfolioItem != null)
                {
                    // A value of -1 stands in for an unset year or week, so any real correction
                    // counts as newer.
                    int lastYear = PaperPortfolioItem.LastAppliedCorrectionYear ?? -1;
                    int lastWeek = PaperPortfolioItem.LastAppliedCorrectionWeek ?? -1;
                    // Corrections are ordered by publication year, then week, then number. A null
                    // last number makes the final comparison false, so only a later week or year
                    // updates it.
                    bool isNewer = lastYear < correction.PublicationYear
                        || (lastYear == correction.PublicationYear
                            && (lastWeek < correction.WeekNumber
                                || (lastWeek == correction.WeekNumber
                                    && PaperPortfolioItem.LastAppliedCorrectionNumber < correction.Number)));
                    // Applying an older correction, or clearing one, leaves the recorded latest
                    // correction as it is.
                    if (!isNewer)
                    {
                        // Paper product model already holds this or a later correction
                        return result;
                    }
                    // Final update for paper product model
                    PaperPortfolioItem.LastAppliedCorrectionWeek = correction.WeekNumber;
                    // The year of the week, as the comparison above uses it.
                    PaperPortfolioItem.LastAppliedCorrectionYear = correction.PublicationYear;
                    PaperPortfolioItem.LastAppliedCorrectionNumber = correction.Number;
                }
                return result;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
