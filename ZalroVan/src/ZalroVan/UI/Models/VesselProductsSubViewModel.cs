/*
 * Shows a vessel's portfolio of chart products as a filterable list and, while the tab is active,
 * mirrors that list onto the shared chart catalog. Activation snapshots the global catalog visual
 * state and loads the portfolio on a pool thread; ShowPortfolio filters it, publishes Portfolio
 * and replaces the catalog's product filters; deactivation puts the snapshot back. The report runs
 * in two steps: SelectReportContent opens a ReportSelection built from the portfolio's groups, and
 * ShowReport, the command handed to it, closes it and asks for the PDF only when confirmed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's ENC products tab (portfolio). The vessel panel activates it with its tab and
    /// refreshes it through LazyUpdate. While active, the chart catalog shows the products listed.
    /// The portfolio report covers the groups and product states chosen in ReportSelection.
    /// </summary>
    internal class VesselProductsSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;
        private List<PortfolioGroupInfoView> _portfolio;
        private ProductGroupsSelectionViewModel _reportSelection;
        private PortfolioContentFilteringMode _contentFilteringMode;
        private ProductCatalogVisualState _productCatalogVisualState;

        public VesselProductsSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            // Same filter as the mode setter's fallback branch, so the list starts with valid
            // products only.
            ContentFilter = new ValidProductsFilter();
            SelectReportContentCommand = new DelegateCommand(SelectReportContent);
        }

        /// <summary>
        /// Which products the portfolio list shows: valid, cancelled or both.
        /// </summary>
        public IPortfolioContentFilter ContentFilter { get; set; }

        /// <summary>
        /// The user's choice of products shown; each mode has its content filter.
        /// </summary>
        public PortfolioContentFilteringMode ContentFilteringMode
        {
            get { return _contentFilteringMode; }
            set
            {
                // Setting the same mode again is ignored, so the list is not refiltered and the
                // catalog not rebuilt for nothing.
                if (_contentFilteringMode == value)
                    return;
                _contentFilteringMode = value;
                ContentFilter = PortfolioContentFilteringMode.ShowCancelled == value ? new CancelledProductsFilter()
                    : PortfolioContentFilteringMode.ShowAll == value ? (IPortfolioContentFilter)new ValidAndCancelledProductsFilter()
                    : new ValidProductsFilter();
                RaisePropertyChanged();
                // The new filter is applied to the list already shown, without loading the
                // portfolio again.
                if (Portfolio != null)
                    ShowPortfolio(Portfolio);
            }
        }

        public List<PortfolioGroupInfoView> Portfolio
        {
            get { return _portfolio; }
            private set
            {
                _portfolio = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The choice of groups and states for the portfolio report, while it is being made.
        /// </summary>
        public ProductGroupsSelectionViewModel ReportSelection
        {
            get { return _reportSelection; }
            private set
            {
                _reportSelection = value;
                RaisePropertyChanged();
            }
        }

        public ICommand SelectReportContentCommand { get; private set; }

        public void LazyUpdate()
        {
            // Nothing is done while inactive, as each activation loads the portfolio anyway.
            if (IsActivated)
                UpdatePortfolio();
        }

        protected override void ActivateInternal()
        {
            // The global catalog state is copied before UpdatePortfolio replaces its product
            // filters, so deactivation can restore what was there before.
            _productCatalogVisualState = (ProductCatalogVisualState)CurrentConfiguration.Instance.ProductCatalogVisualState.Clone();
            UpdatePortfolio();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            // Drops any report selection still open when the tab is left.
            ReportSelection = null;
            // Skipped when no activation has taken a snapshot yet.
            if (_productCatalogVisualState != null)
                CurrentConfiguration.Instance.ProductCatalogVisualState.Reinitialize(_productCatalogVisualState);
            return true;
        }

        private void UpdatePortfolio()
        {
            // The portfolio is fetched and filtered off the UI thread; a null result clears the
            // list rather than leaving a stale one.
            Task.Run(() =>
            {
                var views = _vesselViewModel.VesselModel.VesselPortfolioSubModel.GetPortfolio()?
                    .Select(g => new PortfolioGroupInfoView(g, null, null)).ToList();
                if (views != null)
                    ShowPortfolio(views);
                else
                    Portfolio = null;
            });
        }

        /// <summary>
        /// Lists the products the content filter keeps and, while the tab is active, shows them on
        /// the chart catalog.
        /// </summary>
        private void ShowPortfolio(List<PortfolioGroupInfoView> views)
        {
            // The filter works on views in place; the same list then becomes Portfolio.
            ContentFilter?.Filter(views);
            Portfolio = views;
            // The activation check runs when the load ends, so a tab left during the load still
            // updates its list but leaves the catalog alone.
            if (!IsActivated)
                return;
            // The catalog's product filter takes the listed products with their group and type.
            var groups = views.Select(g => new GroupInfoViewModel(g.RawInfo.GroupCode)
            {
                Types = g.ProductTypes.Select(t => new TypeInfoViewModel(t.RawInfo.TypeCode)
                {
                    Products = t.Products.Select(p => new ProductInformationViewModel(p.Code, p.RawInfo.EditionDate)).ToList()
                }).ToList()
            }).ToList();
            groups.ForEach(g => g.FixTypes());
            // Replaces the catalog's filters with a single one that shows only the listed
            // products; for example, groups with 3 and 1 products give one filter over 4 products,
            // drawn under one legend entry.
            CurrentConfiguration.Instance.ProductCatalogVisualState.ProductFilters = new ProductCatalogFilters(
                new ObservableCollection<IProductCatalogFilter>
                {
                    new ProductFilter(groups.SelectMany(g => g.Types).SelectMany(t => t.Products).Select(p => new ProductInfoViewModel(p)).ToList(),
                        ProductsFilteringMode.ShowOnlyListed, false)
                },
                new List<MapLegendItem> { new MapLegendItem(FeatureType.LicensedCell, "Product of the portfolio") });
        }

        private void SelectReportContent(object parameter)
        {
            // Types come from each group's RawInfo.Types rather than the listed ProductTypes; with
            // no portfolio the groups are null.
            var groups = Portfolio?.Select(g => new GroupInfoViewModel(g.RawInfo.GroupCode)
            {
                Types = g.RawInfo.Types?.Select(t => new TypeInfoViewModel(t.TypeCode)).ToList(),
            }).ToArray();
            ReportSelection = new ProductGroupsSelectionViewModel(new DelegateCommand(ShowReport), groups);
        }

        private void ShowReport(object parameter)
        {
            var selection = ReportSelection;
            // The selection is cleared before the check, so both confirm and cancel close it.
            ReportSelection = null;
            if (!(parameter is bool) || !(bool)parameter || selection == null)
                return;

            // The chosen statuses become two flags: choosing only Valid gives true, false. The
            // fetch is handed to the helper as a lambda.
            PdfReportHelper.ShowReport(() => _vesselViewModel.VesselModel.VesselPortfolioSubModel.GetVesselPortfolioReport(selection.SelectedGroups,
                selection.SelectedStatuses.Contains(ProductStatusEnum.Valid), selection.SelectedStatuses.Contains(ProductStatusEnum.Cancelled)),
                "PortfolioReport", "[VesselProductsSubViewModel.ShowReport]");
        }
    }
}
