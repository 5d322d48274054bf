/*
 * Switches the vessel's cost module on and off. Activation takes a snapshot of the shared product
 * catalog visual state, makes the vessel's ENC database type enabled and visible, and installs
 * filters so the catalog draws only the vessel's unexpired ENC products. It then requests cost
 * data. A PropertyChanged subscription requests costs again whenever the vessel model is replaced.
 * Deactivation puts the snapshot back into the shared state and drops the subscription, so the two
 * calls must come in pairs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using System.Collections.Generic;

namespace ZalroVan.UI.Models
{
    internal class CostInfoActivatorDeactivator : ModuleActivatorDeactivator
    {
        private ProductCatalogVisualState _productCatalogVisualState;
        private readonly VesselViewModel _vesselViewModel;

        public CostInfoActivatorDeactivator(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
        }

        protected override void ActivateInternal()
        {
            if (null == _vesselViewModel
                || null == _vesselViewModel.VesselModel
                || null == _vesselViewModel.VesselModel.VesselDetail)
                return;
            // The clone is taken before any of the changes below, and DeactivateInternal passes it
            // to Reinitialize, so the global state returns to what it was before activation.
            _productCatalogVisualState = (ProductCatalogVisualState)CurrentConfiguration.Instance.ProductCatalogVisualState.Clone();
            CurrentConfiguration.Instance.ProductCatalogVisualState.SetPropertyToOnlyType("ENC", _vesselViewModel.VesselModel.VesselDetail.EncDatabase.ToString(), "IsEnabled", true);
            CurrentConfiguration.Instance.ProductCatalogVisualState.SetPropertyToOnlyType("ENC", _vesselViewModel.VesselModel.VesselDetail.EncDatabase.ToString(), "IsVisible", true);
            var groups = _vesselViewModel.VesselModel.VesselPortfolioSubModel.GetPortfolio();
            var group = groups?.FirstOrDefault(x => 0 == string.CompareOrdinal(x.GroupCode, "ENC"));
            var visualState = CurrentConfiguration.Instance.ProductCatalogVisualState;
            var productFilters = new System.Collections.ObjectModel.ObservableCollection<IProductCatalogFilter>
            {
                new BasicProductCatalogFilter(false, true),
                new CostProductCatalogFilter(null == group || null == group.Types || 0 == group.Types.Length
                    ? new List<string>()
                    : from p in @group.Types[0].Products
                      where !p.IsExpired
                      select p.ProductCode),
            };
            visualState.ProductFilters = new ProductCatalogFilters(
                productFilters,
                new List<MapLegendItem>
                {
                    new MapLegendItem(FeatureType.ChartPays, "ENC activated for PAYS (Pay-As-You-Sail)"),
                    new MapLegendItem(FeatureType.ChartNonPays, "ENC not activated for PAYS (Pay-As-You-Sail)\r\nand Paper Charts"),
                });
            _vesselViewModel.PropertyChanged += OnVesselViewModelPropertyChanged;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateCosts();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            // This stays null when activation returned early; in that case the shared state was
            // never changed and is left as it is.
            if (null != _productCatalogVisualState)
                CurrentConfiguration.Instance.ProductCatalogVisualState.Reinitialize(_productCatalogVisualState);
            _vesselViewModel.PropertyChanged -= OnVesselViewModelPropertyChanged;
            return true;
        }

        private void OnVesselViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if ("VesselModel" != args.PropertyName)
                return;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateCosts();
        }
    }
}
