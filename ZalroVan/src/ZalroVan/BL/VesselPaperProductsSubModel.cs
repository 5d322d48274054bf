/*
 * Keeps a vessel's paper chart and paper publication portfolio ready for data binding, raising
 * PropertyChanged as values change. Initialize resolves the vessel id, creates the editing
 * sub-model, parses subscription names into the available paper product types, and weakly
 * subscribes to the chart catalog manager so that catalog changes refresh the corrections strings
 * and the portfolio. UpdatePortfolio loads the stored portfolio, splits it into charts (type 1)
 * and publications (type 2), and stamps NewEditionDate on items older than the newest edition
 * found in the catalog. Report getters and the two save methods pass the vessel id to
 * UserConfigurationManager and turn any exception into null or false. The two latest-corrections
 * strings are computed lazily on background tasks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ProductCatalog;

namespace ZalroVan.BL
{
    class VesselPaperProductsSubModel: INotifyPropertyChanged
    {
        #region • Events


        public event PropertyChangedEventHandler PropertyChanged;


        #endregion

        #region • Properties


        public EditingPaperProductsSubModel EditingPaperProductsSubModel{ get; private set; }


        #endregion

        #region • Public members


        public void Initialize(VesselModel vesselModel)
        {
            // WeakEventManager keeps the singleton from holding this instance alive. The handler
            // is added before the null check, so a call with a null vesselModel still subscribes,
            // and each call adds one more handler.
            WeakEventManager<ChartCatalogManager, PropertyChangedEventArgs>.AddHandler(ChartCatalogManager.Instance, "PropertyChanged", (sender, args) => OnChartCatalogUpdated());

            if(vesselModel == null)
                return;

            // Vessel wins over VesselDetail. The id stays 0 when neither is set or the chosen one
            // has a null Id, and that 0 is what every later storage call receives.
            _vesselId = 0;
            if(vesselModel.Vessel != null)
                _vesselId = (vesselModel.Vessel.Id ?? 0);
            else if(vesselModel.VesselDetail != null)
                _vesselId = (vesselModel.VesselDetail.Id ?? 0);

            _vesselModel = vesselModel;

            // Must follow the id resolution, because the editing sub-model is bound to the id from
            // its construction.
            EditingPaperProductsSubModel = new EditingPaperProductsSubModel(_vesselId);
            UpdateAvailablePaperProductTypes(vesselModel.VesselDetail);
        }

        /// <summary>
        /// Needs Initialize on this instance first: _vesselModel and _vesselId are not copied, and
        /// UpdatePortfolio dereferences _vesselModel. A reload happens if the previous instance was
        /// mid-update, or if offline mode is on and it had at least one list loaded.
        /// </summary>
        public void UpdateFromPrevious(VesselPaperProductsSubModel previouSubModel)
        {
            if(previouSubModel == null)
                return;

            PaperChartsPortfolio = previouSubModel.PaperChartsPortfolio;
            PaperPublicationsPortfolio = previouSubModel.PaperPublicationsPortfolio;

            EditingPaperProductsSubModel = previouSubModel.EditingPaperProductsSubModel;
            if(previouSubModel.IsUpdatingPortfolio
               || (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode
                   && (previouSubModel.PaperChartsPortfolio != null || previouSubModel.PaperPublicationsPortfolio != null)))
                UpdatePortfolio();

            // Overwrites, without a change notification, the list Initialize parsed from the
            // current VesselDetail.
            AvailablePaperProductTypes = previouSubModel.AvailablePaperProductTypes;
        }

        /// <summary>
        /// With both lists null, a later Update skips the portfolio reload until something asks for
        /// it again.
        /// </summary>
        public void Reset()
        {
            PaperChartsPortfolio = null;
            PaperPublicationsPortfolio = null;
        }

        /// <summary>
        /// The portfolio reloads only if one of the lists was already loaded, so an unopened
        /// portfolio stays unloaded. The product types are rebuilt on every call.
        /// </summary>
        public void Update()
        {
            if(_vesselModel == null)
                return;

            if(PaperChartsPortfolio != null || PaperPublicationsPortfolio != null)
                UpdatePortfolio();

            UpdateAvailablePaperProductTypes(_vesselModel.VesselDetail);
        }

        public string LatestAvailablePaperChartCorrectionsString
        {
            get
            {
                // The flag records that a binding has read the value, so OnChartCatalogUpdated
                // keeps it fresh from then on. The first read returns null and starts a background
                // scan whose result arrives through PropertyChanged. While the scan yields null,
                // each read starts another scan.
                _isLatestAvailableNtmStringGet = true;
                if(_latestAvailableNtmString == null)
                    UpdateLatestAvailableNtmString();

                return (_latestAvailableNtmString);
            }
            private set
            {
                // CompareOrdinal gives 0 for two nulls, so clearing an already null string raises
                // nothing.
                if(String.CompareOrdinal(_latestAvailableNtmString, value) == 0)
                    return;

                _latestAvailableNtmString = value;
                RaisePropertyChanged();
            }
        }

        public string LatestAvailablePaperPublicationCorrectionsString
        {
            get
            {
                // Same lazy pattern as the chart string, fed by the publication scan.
                _isLatestAvailablePublicationCorrectionsStringGet = true;
                if(_latestAvailablePublicationCorrectionsString == null)
                    UpdateLatestAvailablePublicationCorrectionsString();

                return (_latestAvailablePublicationCorrectionsString);
            }
            private set
            {
                if(String.CompareOrdinal(_latestAvailablePublicationCorrectionsString, value) == 0)
                    return;

                _latestAvailablePublicationCorrectionsString = value;
                RaisePropertyChanged();
            }
        }

        public bool IsUpdatingPortfolio
        {
            // Guards UpdatePortfolio against re-entry. OnChartCatalogUpdated and
            // UpdateFromPrevious also read it.
            get { return (_isUpdatingPortfolio); }
            private set
            {
                if(_isUpdatingPortfolio == value)
                    return;

                _isUpdatingPortfolio = value;
                RaisePropertyChanged();
            }
        }

        public List<PaperPortfolioItemModel> PaperChartsPortfolio
        {
            get { return (_paperChartsPortfolio); }
            // No equality check, so assigning the same list again still notifies bindings.
            private set
            {
                _paperChartsPortfolio = value;
                RaisePropertyChanged();
            }
        }

        public List<PaperPortfolioItemModel> PaperPublicationsPortfolio
        {
            get { return (_paperPublicationsPortfolio); }
            private set
            {
                _paperPublicationsPortfolio = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set without raising PropertyChanged.
        /// </summary>
        public List<PaperProductTypeInfo> AvailablePaperProductTypes { get; private set; }


        public void UpdatePortfolio()
        {
            // A second call while one is running returns at once instead of waiting. The flag is a
            // plain field with no lock.
            if(IsUpdatingPortfolio)
                return;

            IsUpdatingPortfolio = true;
            try
            {
                // Clears the ENC portfolio cache, so its next GetPortfolio reloads from storage.
                _vesselModel.VesselPortfolioSubModel.Reset();
                var portfolio = UserConfigurationManager.Instance.GetPaperPortfolio(_vesselId);
                if(portfolio == null)
                {
                    PaperChartsPortfolio = null;
                    PaperPublicationsPortfolio = null;
                }
                else
                {
                    // Null when the chart catalog or its geo index is not loaded. The loops then
                    // skip every item and the lists are still assigned, with no NewEditionDate
                    // stamped.
                    var catalog = ChartCatalogManager.Instance.ChartCatalog != null && ChartCatalogManager.Instance.ChartCatalog.GeoIndexedCatalog != null ? ChartCatalogManager.Instance.ChartCatalog.GeoIndexedCatalog.RawCatalog : null;

                    // Items whose ProductType is neither 1 nor 2 end up in neither list.
                    var paperChartsPortfolio = portfolio.Where(p => 1 == p.ProductType).ToList();
                    foreach(var paperChart in paperChartsPortfolio)
                    {
                        if(catalog == null)
                            continue;

                        List<Product> chartEditions = new List<Product>();
                        var chartGroup = catalog.FindGroupByCode("PCRT");
                        if(chartGroup == null)
                            continue;

                        // Editions of the item's ProductId are gathered across all product types
                        // of the PCRT group.
                        foreach(ProductType productType in chartGroup.ProductTypes)
                        {
                            List<Product> chartData = productType.FindAllEditions(paperChart.ProductId);
                            if(chartData != null)
                                chartEditions.AddRange(chartData);
                        }

                        if(chartEditions.Count < 1)
                            continue;

                        // Nulls count as DateTime.MinValue. For example, if the newest EditionDate
                        // has ticks 100 and the newest NewEditionDate has ticks 250, the threshold
                        // is 250. An item with EditionDate ticks 100 gets NewEditionDate 250, and
                        // an item already at 250 is left unchanged.
                        DateTime editionDate = chartEditions.Max(p => p.ProductKey.EditionDate ?? DateTime.MinValue);
                        DateTime newEditionDate = chartEditions.Max(p => (p.NewEditionDate ?? DateTime.MinValue));

                        // Only a strictly older item is written, so an item that is not older
                        // keeps whatever NewEditionDate it had. If every date in the catalog is
                        // null, the threshold is MinValue and nothing is stamped.
                        if(!(paperChart.EditionDate < new DateTime(Math.Max(editionDate.Ticks, newEditionDate.Ticks))))
                            continue;

                        paperChart.NewEditionDate = new DateTime(Math.Max(editionDate.Ticks, newEditionDate.Ticks));
                    }

                    PaperChartsPortfolio = paperChartsPortfolio;
                    // Unlike the chart list, the publication list is assigned and announced before
                    // its items are stamped, so a binding reading it right away can see items
                    // without NewEditionDate.
                    PaperPublicationsPortfolio = portfolio.Where(p => 2 == p.ProductType).ToList();
                    foreach(var paperPublication in PaperPublicationsPortfolio)
                    {
                        if(catalog == null)
                            continue;

                        List<Product> publicationEditions = new List<Product>();
                        // Same edition scan as for charts, but over the PPUB group.
                        var publicationGroup = catalog.FindGroupByCode("PPUB");
                        if(publicationGroup == null)
                            continue;

                        foreach(ProductType productType in publicationGroup.ProductTypes)
                        {
                            List<Product> publicationData = productType.FindAllEditions(paperPublication.ProductId);
                            if(publicationData != null)
                                publicationEditions.AddRange(publicationData);
                        }

                        if(publicationEditions.Count < 1)
                            continue;

                        DateTime editionDate = publicationEditions.Max(p => p.ProductKey.EditionDate ?? DateTime.MinValue);
                        DateTime newEditionDate = publicationEditions.Max(p => (p.NewEditionDate ?? DateTime.MinValue));

                        if(!(paperPublication.EditionDate < new DateTime(Math.Max(editionDate.Ticks, newEditionDate.Ticks))))
                            continue;

                        paperPublication.NewEditionDate = new DateTime(Math.Max(editionDate.Ticks, newEditionDate.Ticks));
                    }
                }

                // The flag is cleared on success and on any exception. A swallowed failure leaves
                // the lists as they were last assigned.
                IsUpdatingPortfolio = false;
            }
            catch(Exception)
            {
                IsUpdatingPortfolio = false;
            }
        }

        /// <summary>
        /// Each report getter passes the storage result through and returns null on any exception,
        /// so callers cannot tell a failure from an empty result.
        /// </summary>
        public byte[] GetPaperChartPortfolioReport()
        {
            try
            {
                return UserConfigurationManager.Instance.GetPaperChartPortfolioReport(_vesselId);
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetPaperPublicationPortfolioReport()
        {
            try
            {
                return UserConfigurationManager.Instance.GetPaperPublicationPortfolioReport(_vesselId);
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetPaperChartCorrectionReport()
        {
            try
            {
                return (UserConfigurationManager.Instance.GetPaperChartCorrectionReportData(_vesselId));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        /// <summary>
        /// Year and week are forwarded unchanged. The same holds for the other weekly reports
        /// below.
        /// </summary>
        public byte[] GetPaperWeeklyChartCorrectionReport(int year, int week)
        {
            try
            {
                return (UserConfigurationManager.Instance.GetPaperChartWeeklyCorrectionReportData(_vesselId, year, week));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetWeeklyNtMReport(int year, int week)
        {
            try
            {
                return (UserConfigurationManager.Instance.GetWeeklyNtMReport(_vesselId, year, week));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetPaperTPInForceChartCorrectionReport()
        {
            try
            {
                return (UserConfigurationManager.Instance.GetPaperChartTPInForceCorrectionReportData(_vesselId));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetPaperPublicationCorrectionReport()
        {
            try
            {
                return (UserConfigurationManager.Instance.GetPaperPublicationCorrectionReportData(_vesselId));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetPaperWeeklyPublicationCorrectionReport(int year, int week)
        {
            try
            {
                return (UserConfigurationManager.Instance.GetPaperPublicationWeeklyCorrectionReportData(_vesselId, year, week));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        /// <summary>
        /// The edited chart list is joined with the publication edits currently held by
        /// EditingPaperProductsSubModel, so one SavePaperProductsPortfolio call receives both
        /// product kinds.
        /// </summary>
        public bool SavePaperChartPortfolio(List<EditedPaperPortfolioItemViewModel> paperChartPortfolio)
        {
            try
            {
                List<EditedPaperPortfolioItemViewModel> updateData = new List<EditedPaperPortfolioItemViewModel>(EditingPaperProductsSubModel.EditedPaperPublicationPortfolio);
                updateData.AddRange(paperChartPortfolio);

                // On false, or on an exception, the loaded lists are left as they were.
                bool result = UserConfigurationManager.Instance.SavePaperProductsPortfolio(_vesselId, updateData);
                if(result)
                {
                    // Both lists are cleared before the reload. If UpdatePortfolio returns early
                    // because an update is already running, they stay null.
                    PaperChartsPortfolio = null;
                    PaperPublicationsPortfolio = null;
                    UpdatePortfolio();
                }

                return (result);
            }
            catch(Exception)
            {
            }

            return (false);
        }

        /// <summary>
        /// Mirror of SavePaperChartPortfolio: the edited publication list is combined with the
        /// chart edits held by EditingPaperProductsSubModel.
        /// </summary>
        public bool SavePaperPublicationPortfolio(List<EditedPaperPortfolioItemViewModel> paperPublicationPortfolio)
        {
            try
            {
                List<EditedPaperPortfolioItemViewModel> updateData = new List<EditedPaperPortfolioItemViewModel>(EditingPaperProductsSubModel.EditedPaperChartPortfolio);
                updateData.AddRange(paperPublicationPortfolio);

                bool result = UserConfigurationManager.Instance.SavePaperProductsPortfolio(_vesselId, updateData);
                if(result)
                {
                    PaperChartsPortfolio = null;
                    PaperPublicationsPortfolio = null;
                    UpdatePortfolio();
                }

                return (result);
            }
            catch(Exception)
            {
            }

            return (false);
        }


        #endregion

        #region • Protected members


        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reading the handler into a local avoids a null invocation if the last subscriber
            // leaves between the check and the call. CallerMemberName supplies the calling
            // property's name.
            var handler = PropertyChanged;
            if(handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }


        #endregion

        #region • Private members


        /// <summary>
        /// Runs for every PropertyChanged of the manager, whatever property changed. The chart
        /// string is cleared at once, while the publication string keeps its old value until its
        /// scan replaces it. Only strings that have been read get recomputed. The portfolio refresh
        /// is skipped while the catalog is loading or a portfolio update is running.
        /// </summary>
        private void OnChartCatalogUpdated()
        {
            LatestAvailablePaperChartCorrectionsString = null;
            if(_isLatestAvailableNtmStringGet)
                UpdateLatestAvailableNtmString();

            if(_isLatestAvailablePublicationCorrectionsStringGet)
                UpdateLatestAvailablePublicationCorrectionsString();

            if(!ChartCatalogManager.Instance.IsChartCatalogLoading && !IsUpdatingPortfolio)
                Update();
        }

        /// <summary>
        /// On a started Task, scans every correction of every product in the PCRT group of
        /// ChartCatalog.ProductCatalog for the newest (year, week) pair. The setter, and so
        /// PropertyChanged, runs on that task's thread.
        /// </summary>
        private void UpdateLatestAvailableNtmString()
        {
            new Task(() =>
            {
                try
                {
                    var chartCatalog = ChartCatalogManager.Instance.ChartCatalog;
                    var catalog = chartCatalog != null ? chartCatalog.ProductCatalog : null;
                    var ntmGroup = catalog != null ? catalog.FindGroupByCode("PCRT") : null;
                    if(ntmGroup == null)
                    {
                        LatestAvailablePaperChartCorrectionsString = null;
                        return;
                    }

                    // The -1 sentinels lose to any real pair. For pairs (1,40), (2,3), (2,7): year
                    // 2 beats year 1 and resets the week to 3, then 7 beats 3 within year 2,
                    // giving week 7 year 2.
                    int latestWeek = -1;
                    int latestYear = -1;

                    foreach(var ntmType in ntmGroup.ProductTypes)
                    {
                        foreach(var ntmProduct in ntmType.Products)
                        {
                            if(ntmProduct.Corrections == null || ntmProduct.Corrections.Length < 1)
                                continue;

                            foreach(var c in ntmProduct.Corrections)
                            {
                                var publicationYear = c.PublicationYear;
                                var publicationWeek = c.PublicationWeekNumber;
                                if(latestYear < publicationYear)
                                {
                                    latestYear = publicationYear;
                                    latestWeek = publicationWeek;
                                }
                                else if(latestYear == publicationYear && latestWeek < publicationWeek)
                                {
                                    latestWeek = publicationWeek;
                                }
                            }
                        }
                    }

                    // The result is written only if the catalog instance is the same one the scan
                    // started with, so a scan of a replaced catalog cannot overwrite a newer
                    // result. The result is null unless both year and week are positive.
                    if(ReferenceEquals(chartCatalog, ChartCatalogManager.Instance.ChartCatalog))
                        LatestAvailablePaperChartCorrectionsString = 0 < latestWeek && 0 < latestYear
                                                                         ? String.Format("week {0} / year {1}", latestWeek, latestYear)
                                                                         : null;
                }
                catch(Exception)
                {
                }
            }).Start();
        }

        /// <summary>
        /// Same scan and staleness check as the chart string, over the PPUB group.
        /// </summary>
        private void UpdateLatestAvailablePublicationCorrectionsString()
        {
            new Task(() =>
            {
                try
                {
                    var chartCatalog = ChartCatalogManager.Instance.ChartCatalog;
                    var catalog = chartCatalog != null ? chartCatalog.ProductCatalog : null;
                    var ntmGroup = catalog != null ? catalog.FindGroupByCode("PPUB") : null;
                    if(ntmGroup == null)
                    {
                        LatestAvailablePaperPublicationCorrectionsString = null;
                        return;
                    }

                    int latestWeek = -1;
                    int latestYear = -1;

                    foreach(var ntmType in ntmGroup.ProductTypes)
                    {
                        foreach(var ntmProduct in ntmType.Products)
                        {
                            if(ntmProduct.Corrections == null || ntmProduct.Corrections.Length < 1)
                                continue;

                            foreach(var c in ntmProduct.Corrections)
                            {
                                var publicationYear = c.PublicationYear;
                                var publicationWeek = c.PublicationWeekNumber;
                                if(latestYear < publicationYear)
                                {
                                    latestYear = publicationYear;
                                    latestWeek = publicationWeek;
                                }
                                else if(latestYear == publicationYear && latestWeek < publicationWeek)
                                {
                                    latestWeek = publicationWeek;
                                }
                            }
                        }
                    }

                    if(ReferenceEquals(chartCatalog, ChartCatalogManager.Instance.ChartCatalog))
                        LatestAvailablePaperPublicationCorrectionsString = 0 < latestWeek && 0 < latestYear
                                                                               ? String.Format("week {0} / year {1}", latestWeek, latestYear)
                                                                               : null;
                }
                catch(Exception)
                {
                }
            }).Start();
        }

        /// <summary>
        /// Accepts subscription names shaped like "PaperProduct(7;PCRT;X)", with the prefix matched
        /// case-insensitively. Substring(13, Length-14) drops the 13-character prefix and the
        /// closing parenthesis, leaving "7;PCRT;X", which gives id 7, group PCRT and type X.
        /// </summary>
        private void UpdateAvailablePaperProductTypes(VesselDetailsViewModel vesselDetail)
        {
            if(vesselDetail == null || vesselDetail.Subscriptions == null)
            {
                AvailablePaperProductTypes = null;
                return;
            }

            var result = new List<PaperProductTypeInfo>();
            foreach(var s in vesselDetail.Subscriptions)
            {
                string ss = s.Name;
                if(!ss.StartsWith("PaperProduct(", StringComparison.OrdinalIgnoreCase) || ')' != ss.Last())
                    continue;

                int productTypeId;
                var pts = ss.Substring(13, ss.Length - 14).Split(';');

                // Skipped when there are fewer than three parts, the id is not an integer, or the
                // id was already added (the first one wins). Parts after the third are ignored.
                if(pts.Length < 3 || !Int32.TryParse(pts[0], out productTypeId) || result.Any(t => t.Id == productTypeId))
                    continue;

                var groupCode = pts[1];
                var typeCode = pts[2];

                // Blank group or type codes are skipped.
                if(string.IsNullOrWhiteSpace(groupCode) || string.IsNullOrWhiteSpace(typeCode))
                    continue;

                result.Add(new PaperProductTypeInfo(productTypeId, groupCode, typeCode));
            }

            AvailablePaperProductTypes = result;
        }


        /// <summary>
        /// Set only by Initialize. Every storage call and the editing sub-model use it.
        /// </summary>
        private int _vesselId;
        private VesselModel _vesselModel;
        private string _latestAvailableNtmString;
        private string _latestAvailablePublicationCorrectionsString;
        /// <summary>
        /// Set on the first read of the matching string and never cleared.
        /// </summary>
        private bool _isLatestAvailableNtmStringGet;
        private bool _isLatestAvailablePublicationCorrectionsStringGet;
        private bool _isUpdatingPortfolio;
        private List<PaperPortfolioItemModel> _paperChartsPortfolio;
        private List<PaperPortfolioItemModel> _paperPublicationsPortfolio;

        #endregion

        #region • Structures

        /// <summary>
        /// One entry per accepted subscription name. The values are fixed by the constructor.
        /// </summary>
        public class PaperProductTypeInfo
        {
            #region • Constructors


            public PaperProductTypeInfo(int id, string groupCode, string typeCode)
            {
                Id = id;
                GroupCode = groupCode;
                TypeCode = typeCode;
            }


            #endregion

            #region • Properties


            public int Id { get; private set; }
            public string GroupCode { get; private set; }
            public string TypeCode { get; private set; }


            #endregion
        }

        #endregion
    }
}
