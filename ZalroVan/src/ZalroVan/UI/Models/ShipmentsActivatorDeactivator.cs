/*
 * Requests the vessel's shipments on activation and whenever the view model announces a replaced
 * VesselModel. Deactivation unsubscribes and always lets itself complete by returning true with no
 * reactivation action.
 */
using System;
using System.ComponentModel;

namespace ZalroVan.UI.Models
{
    internal class ShipmentsActivatorDeactivator : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _vesselViewModel;

        public ShipmentsActivatorDeactivator(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
        }

        protected override void ActivateInternal()
        {
            // The handler goes on before the vessel's reports are checked, so a module
            // activated while the vessel's details still load gets its data when they come.
            if (null == _vesselViewModel)
                return;
            _vesselViewModel.PropertyChanged += OnVesselViewModelPropertyChanged;
            if (null == _vesselViewModel.VesselModel
                || null == _vesselViewModel.VesselModel.VesselReportsSubModel)
                return;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateShipments();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            // Pairs with the subscription in ActivateInternal, so shipments stop reloading once
            // the module is deactivated.
            _vesselViewModel.PropertyChanged -= OnVesselViewModelPropertyChanged;
            return true;
        }

        private void OnVesselViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only the VesselModel property matters; when it changes, the new model's reports
            // sub-model is asked for shipments again.
            if ("VesselModel" != args.PropertyName)
                return;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateShipments();
        }
    }
}
