using System;
using System.Windows;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Clones an operational area: the chosen vessel's area, read with its details, is saved as
    /// the edited vessel's area, which the op-area tab then shows.
    /// </summary>
    internal class VesselOpAreaCloneViewModel : VesselCloneViewModelBase
    {
        public VesselOpAreaCloneViewModel(VesselViewModel vesselViewModel, Window window)
            : base(vesselViewModel, window, v => true)
        {
        }

        public override string Title => $"Clone the operational area to {VesselViewModel.VesselModel.Vessel.Name}";

        protected override bool CloneFrom(VesselModel vessel)
        {
            var area = UserConfigurationManager.Instance.GetVessel(vessel.Vessel.Id.GetValueOrDefault(), DateTime.UtcNow, DateTime.UtcNow)?.VesselDetail?.OperationalArea;
            if (string.IsNullOrEmpty(area))
                return false;

            return ModificationResultEnum.NotSet != VesselViewModel.VesselModel.VesselOpAreaSubModel.SaveOperationalArea(area);
        }
    }
}
