/*
 * Loads the vessel's ECDIS information the first time the module is activated and never blocks
 * deactivation.
 */
using System;

namespace ZalroVan.UI.Models
{
    internal class EcdisInfoActivatorDeactivator : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _vesselViewModel;

        public EcdisInfoActivatorDeactivator(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
        }

        protected override void ActivateInternal()
        {
            // A non-null EcdisInfos means the data is already loaded, so later activations do not
            // fetch it again. A missing vessel model or reports sub-model also skips the fetch.
            if (null == _vesselViewModel
                || null == _vesselViewModel.VesselModel
                || null == _vesselViewModel.VesselModel.VesselReportsSubModel
                || null != _vesselViewModel.VesselModel.VesselReportsSubModel.EcdisInfos)
                return;
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateEcdisInfos();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            return true;
        }
    }
}
