/*
 * Requests the vessel's report files on activation, and again each time the view model announces a
 * new VesselModel. Deactivation drops that subscription and always returns true with no
 * reactivation action, so it never waits on the user.
 */
using System;
using System.ComponentModel;

namespace ZalroVan.UI.Models
{
    internal class OtherReportActivatorDeactivator : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _vesselViewModel;

        public OtherReportActivatorDeactivator(VesselViewModel vesselViewModel)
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
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateReportFiles();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            // Detaches the handler attached in ActivateInternal, so report files are no longer
            // refreshed for an inactive module.
            _vesselViewModel.PropertyChanged -= OnVesselViewModelPropertyChanged;
            return true;
        }

        private void OnVesselViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Property names other than VesselModel leave the loaded report files as they are.
            if ("VesselModel" != args.PropertyName)
                return;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateReportFiles();
        }
    }
}
