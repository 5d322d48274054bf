/*
 * Wraps a vessel's base data and optional details as a selectable, expandable node under a
 * customer parent, raising change notifications so bound views stay current. Expanding a vessel
 * also expands its parent, and the comparer orders vessels by name without regard to case.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models
{
    internal class FleetVesselViewModel : INotifyPropertyChanged
    {
        private bool _isSelected;
        private bool _isExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        public FleetVesselViewModel(VesselBaseDataViewModel vessel, VesselDetailsViewModel vesselDetail = null)
        {
            Vessel = vessel;
            VesselDetail = vesselDetail;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Notifying only on an actual change keeps bound views from refreshing needlessly.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    RaisePropertyChanged();
                }

                // This runs even when the value did not change, so assigning true again still
                // pushes expansion up to Parent.
                if (_isExpanded && Parent != null)
                {
                    Parent.IsExpanded = true;
                }
            }
        }

        public VesselBaseDataViewModel Vessel { get; }
        public VesselDetailsViewModel VesselDetail { get; }
        public FleetCustomerViewModel Parent { get; set; }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    internal class VesselByNameComparer : IComparer<FleetVesselViewModel>
    {
        public int Compare(FleetVesselViewModel x, FleetVesselViewModel y)
        {
            // Reference check: the same instance, or two nulls, compare as equal without reading
            // Vessel.
            if (x == y)
                return 0;
            // Ordinal case-insensitive, so "alpha" and "ALPHA" return 0 and culture rules play no
            // part.
            return string.Compare(x.Vessel.Name, y.Vessel.Name, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
