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
            RoutesViewModel = new RoutesViewModel(vesselViewModel);
        }

        /// <summary>
        /// The vessel's routes with their licensing data, for ordering by route.
        /// </summary>
        public RoutesViewModel RoutesViewModel { get; private set; }

        public void LazyUpdate()
        {
        }

        /// <summary>
        /// The routes list follows the vessel's routes sub-model from a fresh load on.
        /// </summary>
        protected override void ActivateInternal()
        {
            RoutesViewModel.SubscribeToRoutesChangedEvent();
            RoutesViewModel.ActivationCommand.Execute(null);
            _vesselViewModel.VesselModel?.VesselRoutesSubModel?.UpdateRoutes();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            RoutesViewModel.DeactivationCommand.Execute(null);
            RoutesViewModel.UnsubscribeFromRoutesChangedEvent();
            return true;
        }
    }
}
