/*
 * Requests the vessel's position report for the view model's time window, from VesselDataTimeMin
 * to VesselDataTimeMax. It does this on activation and again each time a new VesselModel is
 * announced. Deactivation removes that subscription and returns true with no reactivation action.
 */
using System;
using System.ComponentModel;

namespace ZalroVan.UI.Models
{
    internal class PositionReportActivatorDeactivator : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _vesselViewModel;

        public PositionReportActivatorDeactivator(VesselViewModel vesselViewModel)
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
            // The window bounds are read at call time, so each request uses the view model's
            // current range.
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdatePositionReport(_vesselViewModel.VesselDataTimeMin, _vesselViewModel.VesselDataTimeMax);
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            _vesselViewModel.PropertyChanged -= OnVesselViewModelPropertyChanged;
            return true;
        }

        private void OnVesselViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Other property changes, including changes to the time bounds themselves, do not
            // reload the report here.
            if ("VesselModel" != args.PropertyName)
                return;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdatePositionReport(_vesselViewModel.VesselDataTimeMin, _vesselViewModel.VesselDataTimeMax);
        }
    }
}
