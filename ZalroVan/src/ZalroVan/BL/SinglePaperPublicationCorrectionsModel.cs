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
    /// Publication corrections are identified by correction year and week number, not by notice
    /// number.
    /// </summary>
    internal class SinglePaperPublicationCorrectionsModel : SinglePaperProductCorrectionsModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vesselId">Vessel ID</param>
        /// <param name="publicationName">Publication name</param>
        /// <param name="title">Publication descriptive name</param>
        /// <param name="editionDate">Publication edition date</param>
        /// <param name="newEditionDate">New publication edition date</param>
        public SinglePaperPublicationCorrectionsModel(int vesselId, string publicationName, string title, DateTime? editionDate, DateTime? newEditionDate)
            : base(vesselId, publicationName, title, editionDate, newEditionDate)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vesselId">Vessel ID</param>
        /// <param name="paperPortfolioItem">Paper Publication portfolio item reference</param>
        /// <param name="title">Title of PaperPublicationModel, displayed in correction window title</param>
        public SinglePaperPublicationCorrectionsModel(int vesselId, PaperPortfolioItemModel paperPortfolioItem, string title)
            : base(vesselId, paperPortfolioItem, title)
        {

        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vesselId">Vessel ID</param>
        /// <param name="chartName">Publication name</param>
        /// <param name="title">Publication descriptive name</param>
        /// <param name="editionDate">Publication edition date</param>
        /// <param name="newEditionDate">New publication edition date</param>
        /// <param name="corrections">Paper publication correction from API call</param>
        public SinglePaperPublicationCorrectionsModel(int vesselId, string chartName, string title, DateTime? editionDate, DateTime? newEditionDate, CorrectionInfoViewModel[] corrections)
            : base(vesselId, chartName, title, editionDate, newEditionDate, corrections)
        {
        }

        /// <summary>
        /// Loads corrections for a concrete publication
        /// </summary>
        public override void LoadCorrections()
        {
            try
            {
                IsLoadingData = true;
                // Load all corrections for specified product
                IList<CorrectionInfoViewModel> corrections = UserConfigurationManager.Instance.GetPaperCorrections(VesselId, Name,
                    PaperProductTypeEnum.PaperPublication, EditionDate);
                // Reverse collection
                if (corrections != null)
                    corrections = corrections.Reverse().ToList();

                // An existing list is updated in place so the bound items stay the same. Items
                // that have no match are skipped.
                if (Corrections != null && 0 < Corrections.Count && corrections != null && 0 < corrections.Count)
                {
                    // Update data instead of replacing
                    foreach (var correctionInfo in corrections)
                    {
                        var correction = Corrections.FirstOrDefault(c => c.CorrectionYear == correctionInfo.Year && c.WeekNumber == correctionInfo.PublicationWeekNumber);
                        if (correction != null)
                            correction.UpdateCorrectionInfo(correctionInfo);
                    }
                    // The collection object is not replaced, so bindings must be told to refresh.
                    RaisePropertyChanged("Corrections");
                }
                else
                {
                    // If there are no corrections or there are no corrections in collection, replace list of correction with another collection
                    Corrections = corrections != null
                        ? new BindingList<PaperProductCorrectionModel>(
                            corrections.Select(c => new PaperProductCorrectionModel(c, new WeakReference<SinglePaperProductCorrectionsModelBase>(this), true)).ToList())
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
                // Any failure leaves no list at all rather than a partial one.
                Corrections = null;
            }
            finally
            {
                IsLoadingData = false;
            }

        }

        /// <summary>
        /// Loads correction images for a concrete publication
        /// </summary>
        public override void LoadCorrectionImages(PaperProductCorrectionModel correctionModel)
        {
            // A null model is ignored and no flags change.
            if (correctionModel == null)
                return;
            try
            {
                correctionModel.IsLoadingData = true;

                // Load correction images for specified product
                var images = UserConfigurationManager.Instance.GetPaperPublicationCorrectionImages(VesselId, Name,
                    EditionDate ?? DateTime.MinValue, correctionModel.CorrectionYear, correctionModel.WeekNumber);
                // A null result marks a failed load; an empty list marks images that do not exist.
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
        public override bool SetPaperProductCorrectionState(PaperProductCorrectionModel correction, bool isApplied)
        {
            try
            {
                // Publications pass the week number where charts pass the notice number.
                bool result = UserConfigurationManager.Instance.SetPaperCorrectionState(VesselId, Name,
                    PaperProductTypeEnum.PaperPublication, EditionDate ?? DateTime.MinValue, correction.CorrectionYear, correction.WeekNumber, isApplied);

                // Update 'last applied correction week', 'last applied correction year' and 'last applied correction number'
                if (result && PaperPortfolioItem != null)
                {
                    // A value of -1 treats an unset year or week as older than any real
                    // correction.
                    int lastYear = PaperPortfolioItem.LastAppliedCorrectionYear ?? -1;
                    int lastWeek = PaperPortfolioItem.LastAppliedCorrectionWeek ?? -1;
                    // Ordering is by publication year, then week, then number. If the last number
                    // is null, an equal week never counts as newer.
                    bool isNewer = lastYear < correction.PublicationYear
                        || (lastYear == correction.PublicationYear
                            && (lastWeek < correction.WeekNumber
                                || (lastWeek == correction.WeekNumber
                                    && PaperPortfolioItem.LastAppliedCorrectionNumber < correction.Number)));
                    // An older correction, or one being cleared, keeps the latest recorded values.
                    if (!isApplied || !isNewer)
                    {
                        // Paper product model already holds this or a later correction
                        return result;
                    }
                    // Final update for paper pub unupdated model
                    PaperPortfolioItem.LastAppliedCorrectionWeek = correction.WeekNumber;
                    // The year of the week, as the check above compares it.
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
