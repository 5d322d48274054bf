using System;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's paper charts and publications tab. The vessel panel activates it with its tab and
    /// refreshes it through LazyUpdate.
    /// </summary>
    internal class VesselPaperProductsSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;

        public VesselPaperProductsSubViewModel(VesselViewModel vesselViewModel)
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
