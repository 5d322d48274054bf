/*
 * Lists the fleet's other vessels that hold a given setting, narrowed by a name search, and copies
 * the chosen vessel's setting into the edited vessel through a subclass. The candidate list is
 * fixed at construction, and SearchText filters it into Vessels. CloneCommand, enabled only with a
 * selection, calls CloneFrom and closes the dialog with a true result when the copy succeeds.
 */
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
    /// Backs ChooseVesselSettingsPanel: the fleet's other vessels that hold the setting, searched
    /// by name; cloning copies the chosen vessel's setting into the edited vessel's, which is then
    /// edited until saved or cancelled.
    /// </summary>
    internal abstract class VesselCloneViewModelBase : INotifyPropertyChanged
    {
        private readonly Window _window;
        private readonly List<VesselModel> _allVessels;
        private IList<VesselModel> _vessels;
        private VesselModel _selectedVessel;
        private string _searchText;

        public event PropertyChangedEventHandler PropertyChanged;

        protected VesselCloneViewModelBase(VesselViewModel vesselViewModel, Window window, Func<VesselModel, bool> hasSetting)
        {
            VesselViewModel = vesselViewModel;
            _window = window;
            var vesselId = vesselViewModel.VesselModel.Vessel.Id;
            // A missing fleet gives an empty list. Excluded are the edited vessel, entries without
            // a Vessel, and vessels hasSetting rejects; the rest are sorted by name.
            _allVessels = (UserConfigurationManager.Instance.GetFleet() ?? Enumerable.Empty<VesselModel>())
                .Where(v => v.Vessel != null && v.Vessel.Id != vesselId && hasSetting(v))
                .OrderBy(v => v.Vessel.Name)
                .ToList();
            // The full list is shown until a search is typed.
            _vessels = _allVessels;
            CloneCommand = new DelegateCommand(Clone, parameter => SelectedVessel != null);
        }

        protected VesselViewModel VesselViewModel { get; }

        public abstract string Title { get; }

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
                // A blank or whitespace-only text shows all vessels; otherwise the text is
                // trimmed, so " ab " matches "Tabby".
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

        /// <summary>
        /// Copies the selected vessel's setting; false keeps the dialog open.
        /// </summary>
        protected abstract bool CloneFrom(VesselModel vessel);

        private void Clone(object parameter)
        {
            if (SelectedVessel != null && CloneFrom(SelectedVessel))
                _window.DialogResult = true;
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
