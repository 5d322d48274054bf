using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Backs ChooseVesselSettingsPanel for speed ranges: the fleet's other vessels that have speed
    /// ranges, searched by name; cloning copies the chosen vessel's ranges into the edited vessel's,
    /// which are then edited until saved or cancelled.
    /// </summary>
    internal class VesselSpeedRangeCloneViewModel : INotifyPropertyChanged
    {
        private readonly VesselViewModel _vesselViewModel;
        private readonly Window _window;
        private readonly List<VesselModel> _allVessels;
        private IList<VesselModel> _vessels;
        private VesselModel _selectedVessel;
        private string _searchText;

        public event PropertyChangedEventHandler PropertyChanged;

        public VesselSpeedRangeCloneViewModel(VesselViewModel vesselViewModel, Window window)
        {
            _vesselViewModel = vesselViewModel;
            _window = window;
            var vesselId = vesselViewModel.VesselModel.Vessel.Id;
            _allVessels = (UserConfigurationManager.Instance.GetFleet() ?? Enumerable.Empty<VesselModel>())
                .Where(v => v.Vessel != null && v.Vessel.Id != vesselId && v.Vessel.SpeedRangeInfo?.RangeItems?.Length > 0)
                .OrderBy(v => v.Vessel.Name)
                .ToList();
            _vessels = _allVessels;
            CloneCommand = new DelegateCommand(Clone, parameter => SelectedVessel != null);
        }

        public string Title => $"Clone speed ranges to {_vesselViewModel.VesselModel.Vessel.Name}";

        public ICommand CloneCommand { get; }

        /// <summary>
        /// Shows the vessels whose name holds the text, in any case.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                if (_searchText == value)
                    return;
                _searchText = value;
                RaisePropertyChanged();
                Vessels = string.IsNullOrWhiteSpace(value)
                    ? _allVessels
                    : _allVessels.Where(v => v.Vessel.Name != null && v.Vessel.Name.IndexOf(value.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }
        }

        public IList<VesselModel> Vessels
        {
            get { return _vessels; }
            private set
            {
                _vessels = value;
                RaisePropertyChanged();
            }
        }

        public VesselModel SelectedVessel
        {
            get { return _selectedVessel; }
            set
            {
                if (_selectedVessel == value)
                    return;
                _selectedVessel = value;
                RaisePropertyChanged();
            }
        }

        private void Clone(object parameter)
        {
            if (SelectedVessel == null)
                return;
            _vesselViewModel.VesselModel.VesselSpeedRangeSubModel.CloneRange(SelectedVessel.Vessel.SpeedRangeInfo.RangeItems);
            // The cloned ranges are not saved yet: they are edited like any change.
            _vesselViewModel.VesselReportsSubViewModel.IsEditingSpeedRange = true;
            _window.DialogResult = true;
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
