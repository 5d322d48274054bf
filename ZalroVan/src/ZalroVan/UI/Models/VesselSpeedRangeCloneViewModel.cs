/*
 * Copies another vessel's speed ranges into this vessel's model and turns on speed range editing
 * in the reports view; the base class is given a filter that offers only vessels with at least one
 * range item.
 */
using System.Windows;
using ZalroVan.BL;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Clones speed ranges: the cloned ranges are edited like any change until saved.
    /// </summary>
    internal class VesselSpeedRangeCloneViewModel : VesselCloneViewModelBase
    {
        /// <summary>
        /// A missing SpeedRangeInfo or RangeItems makes the ?. chain null, and null &gt; 0 is
        /// false, so such vessels fail the filter.
        /// </summary>
        public VesselSpeedRangeCloneViewModel(VesselViewModel vesselViewModel, Window window)
            : base(vesselViewModel, window, v => v.Vessel.SpeedRangeInfo?.RangeItems?.Length > 0)
        {
        }

        public override string Title => $"Clone speed ranges to {VesselViewModel.VesselModel.Vessel.Name}";

        protected override bool CloneFrom(VesselModel vessel)
        {
            VesselViewModel.VesselModel.VesselSpeedRangeSubModel.CloneRange(vessel.Vessel.SpeedRangeInfo.RangeItems);
            VesselViewModel.VesselReportsSubViewModel.IsEditingSpeedRange = true;
            return true;
        }
    }
}
