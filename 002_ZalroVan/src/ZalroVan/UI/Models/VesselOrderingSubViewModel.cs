using System;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's ordering tab (cart, orders, quotations). The vessel panel activates it with its tab and
    /// refreshes it through LazyUpdate.
    /// </summary>
    internal class VesselOrderingSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;

        public VesselOrderingSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
        }

        public void LazyUpdate()
        {
        }

        protected override void ActivateInternal()
        {
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            return true;
        }
    }
}
