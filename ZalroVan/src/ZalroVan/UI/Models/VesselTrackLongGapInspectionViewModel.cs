/*
 * Lists vessels whose tracks have over-long legs, loads one vessel's track with filler points
 * through VesselTrackLongGapInspectionModel, zooms the map to that track and commits the points.
 * Initialization, loading and committing each run on a worker task. IsBusy and ActiveTrack gate
 * the commands, so a vessel can be loaded only while no track is active and committing needs one.
 * The model's change notifications are relayed under the same names, so bindings to ActiveTrack
 * and ActivePassagePlanOrRoute follow the model. The last vessel loaded is kept so that a
 * successful commit can drop it from the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ZalroVan.BL;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Extra function for administrators: lists the vessels whose track has legs longer than the
    /// allowed gap; a vessel's track is loaded with dummy points spread over those legs, shown on
    /// the map, and the points are added to the track on commit.
    /// </summary>
    internal class VesselTrackLongGapInspectionViewModel : IExtraFunctionViewModel, INotifyPropertyChanged
    {
        private readonly VesselTrackLongGapInspectionModel _model = new VesselTrackLongGapInspectionModel();
        private readonly ICommand _showLocationRectCommand;
        private List<TooLongTrackLegInfoViewModel> _tooLongLegInfos;
        /// <summary>
        /// Set only after a successful load; Commit removes this exact instance, compared by
        /// reference, from TooLongLegInfos.
        /// </summary>
        private TooLongTrackLegInfoViewModel _processedVessel;
        private bool _isBusy;

        public event EventHandler<bool> InitializationCompleted;

        public event PropertyChangedEventHandler PropertyChanged;

        public VesselTrackLongGapInspectionViewModel(ICommand showLocationRectCommand, ICommand closeCommand)
        {
            _showLocationRectCommand = showLocationRectCommand;
            CloseCommand = closeCommand;
            // While a load or commit runs, IsBusy blocks processing, committing and cancelling
            // alike.
            ProcessVesselCommand = new DelegateCommand(ProcessVessel, parameter => !IsBusy && ActiveTrack == null);
            ShowTrackCommand = new DelegateCommand(parameter => ShowTrack(), parameter => ActiveTrack != null);
            CommitCommand = new DelegateCommand(Commit, parameter => !IsBusy && ActiveTrack != null);
            CancelCommand = new DelegateCommand(parameter => _model.CancelVesselProcessing(), parameter => !IsBusy);
            // ActiveTrack and ActivePassagePlanOrRoute are the model's.
            _model.PropertyChanged += (sender, args) => RaisePropertyChanged(args.PropertyName);
        }

        public ICommand CloseCommand { get; }

        public ICommand ProcessVesselCommand { get; }

        public ICommand ShowTrackCommand { get; }

        public ICommand CommitCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// The vessels with too long legs, by name.
        /// </summary>
        public List<TooLongTrackLegInfoViewModel> TooLongLegInfos
        {
            get { return _tooLongLegInfos; }
            private set
            {
                _tooLongLegInfos = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The track being filled: its points, the dummy ones editable, and its gap legs.
        /// </summary>
        public EditableTrack ActiveTrack => _model.ActiveTrack;

        public BL.Routes.IRoute ActivePassagePlanOrRoute => _model.ActivePassagePlanOrRoute;

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                // Skipping equal values means repeated assignments raise no further change
                // notifications.
                if (_isBusy == value)
                    return;
                _isBusy = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Returns the status text at once while the search runs on a worker task.
        /// InitializationCompleted is raised through the UI dispatcher with true when the model
        /// returned a list and false when it returned null.
        /// </summary>
        public string StartInitialization()
        {
            Task.Run(() =>
            {
                var infos = _model.GetTooLongLegInfos();
                TooLongLegInfos = infos;
                Application.Current.Dispatcher.BeginInvoke(new Action(() => InitializationCompleted?.Invoke(this, infos != null)));
            });
            return "Looking for vessels with too long track legs...";
        }

        /// <summary>
        /// Expects a list row as the parameter and ignores anything else.
        /// </summary>
        private void ProcessVessel(object parameter)
        {
            var vessel = parameter as TooLongTrackLegInfoViewModel;
            if (vessel == null)
                return;
            IsBusy = true;
            Task.Run(() =>
            {
                // A vessel without a VesselId is passed as 0.
                var isLoaded = _model.ProcessVessel(vessel.VesselId.GetValueOrDefault());
                // IsBusy is cleared before the result is checked, so the commands come back after
                // a failure as well.
                IsBusy = false;
                if (!isLoaded)
                {
                    MessageBoxEx.ShowDialog($"Failed to load the track of {vessel.VesselName}", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    return;
                }

                _processedVessel = vessel;
                // ShowTrack goes through the dispatcher because it executes the map command, and
                // this code is running on the worker task.
                Application.Current.Dispatcher.BeginInvoke(new Action(ShowTrack));
            });
        }

        /// <summary>
        /// Zooms the map to the bounding box of every track point; with no track or no points,
        /// nothing happens.
        /// </summary>
        private void ShowTrack()
        {
            var track = ActiveTrack;
            if (track == null || track.TrackPoints.Count == 0)
                return;
            _showLocationRectCommand?.Execute(MapControl.GeoTools.CalculateBounding(track.TrackPoints.Select(p => p.Position).ToList()));
        }

        private void Commit(object parameter)
        {
            IsBusy = true;
            Task.Run(() =>
            {
                string message;
                // A non-empty message from the model replaces the default text in both the error
                // box and the success box.
                var isAdded = _model.CommitChanges(out message);
                IsBusy = false;
                if (!isAdded)
                {
                    MessageBoxEx.ShowDialog(string.IsNullOrEmpty(message) ? "Failed to add the dummy points" : message, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    return;
                }

                // The vessel's gaps are filled, so it leaves the list.
                TooLongLegInfos = TooLongLegInfos?.Where(i => i != _processedVessel).ToList();
                MessageBoxEx.ShowDialog(string.IsNullOrEmpty(message) ? "The dummy points have been added" : message, "Succeeded", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
            });
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name; the relay from the model passes
        /// the model's own property names through.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
