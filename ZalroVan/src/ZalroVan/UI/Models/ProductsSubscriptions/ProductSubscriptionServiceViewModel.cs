/*
 * Flattens one subscription service's groups, types and products into a single product list,
 * treating a null level as empty. While the module is active it replaces the product catalog
 * filters in the global configuration with ones for those products, plus a two-entry legend.
 * Activation first stores a clone of the catalog visual state, and deactivation loads that clone
 * back into the live state. Deactivation never refuses and hands back no reactivation action. The
 * report command turns its parameter into two include flags and passes them, with the vessel and
 * service ids, to the injected report function; PdfReportHelper shows the resulting bytes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;

namespace ZalroVan.UI.Models.ProductsSubscriptions
{
    /// <summary>
    /// One product subscription service of the vessel: its products, shown on the chart catalog
    /// while it is active (active subscriptions in the licensed colour, the others in the expiring
    /// one), and its report. The map's former catalog state comes back on deactivation.
    /// </summary>
    internal class ProductSubscriptionServiceViewModel : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _vesselViewModel;
        /// <summary>
        /// Called by ShowReport as (vessel id, service id, include active items, include passive
        /// items) and returns the report's bytes.
        /// </summary>
        private readonly Func<int, int, bool, bool, byte[]> _getReport;
        /// <summary>
        /// Copy of the catalog state taken at activation. It stays null until the first activation,
        /// and while it is null deactivation leaves the catalog untouched.
        /// </summary>
        private ProductCatalogVisualState _productCatalogVisualState;

        public ProductSubscriptionServiceViewModel(VesselViewModel vesselViewModel, ProductSubscriptionServiceFullInfoViewModel serviceInfo,
            Func<int, int, bool, bool, byte[]> getReport)
        {
            _vesselViewModel = vesselViewModel;
            _getReport = getReport;
            ServiceInfo = serviceInfo;
            // A null list at any level adds nothing; for example, a group whose types are null
            // contributes no products.
            Products = (serviceInfo.GroupsOfProductsForSubscription ?? new GroupOfTypesOfProductsForSubscription[0])
                .SelectMany(g => g.TypesOfProductsForSubscription ?? new List<TypeOfProductsForSubscription>())
                .SelectMany(t => t.ProductsForSubscription ?? new List<ProductForSubscription>())
                .Select(p => new ProductForSubscriptionView(p))
                .ToList();
            ShowReportCommand = new DelegateCommand(ShowReport);
        }

        public ProductSubscriptionServiceFullInfoViewModel ServiceInfo { get; private set; }

        public List<ProductForSubscriptionView> Products { get; private set; }

        /// <summary>
        /// Opens the service's report; the parameter tells which items it lists: "Active",
        /// "Passive" or, for anything else, both.
        /// </summary>
        public ICommand ShowReportCommand { get; private set; }

        protected override void ActivateInternal()
        {
            var visualState = CurrentConfiguration.Instance.ProductCatalogVisualState;
            // The clone is taken before the filters are replaced, so it holds the user's own
            // filters. The base Activate runs this only when not yet activated, so a second call
            // cannot overwrite the clone with the filtered state.
            _productCatalogVisualState = (ProductCatalogVisualState)visualState.Clone();
            visualState.ProductFilters = new ProductCatalogFilters(
                new ObservableCollection<IProductCatalogFilter>
                {
                    new BasicProductCatalogFilter(false, true),
                    new ProductForSubscriptionFilter(Products, ProductsFilteringMode.ActiveProductsOnly),
                },
                new List<MapLegendItem>
                {
                    new MapLegendItem(FeatureType.LicensedCell, "Product with active subscription"),
                    new MapLegendItem(FeatureType.ExpiringCell, "Product with passive subscription"),
                });
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            // The saved values are loaded into the existing state object rather than replacing it,
            // so the instance held by the configuration stays the same.
            if (_productCatalogVisualState != null)
                CurrentConfiguration.Instance.ProductCatalogVisualState.Reinitialize(_productCatalogVisualState);
            return true;
        }

        private void ShowReport(object parameter)
        {
            // The parameter is compared as a string. "Active" gives (true, false), "Passive" gives
            // (false, true), and null or any other value gives (true, true).
            var isIncludeActiveItems = !"Passive".Equals(parameter);
            var isIncludePassiveItems = !"Active".Equals(parameter);
            // A missing id becomes 0 here rather than throwing.
            var vesselId = _vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault();
            var serviceId = ServiceInfo.Id.GetValueOrDefault();
            // The fetch is wrapped in a lambda, so the helper decides when the report function
            // runs.
            PdfReportHelper.ShowReport(() => _getReport(vesselId, serviceId, isIncludeActiveItems, isIncludePassiveItems),
                "SubscriptionReport", "[ProductSubscriptionServiceViewModel.ShowReport]");
        }
    }
}
