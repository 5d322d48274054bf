/*
 * Adds a fleet layer to a map, shows or hides it from the selected vessel and a settings flag, and
 * drives fleet loading and single-vessel selection. The constructor wires bindings and weak event
 * handlers. Initialize then either auto-selects the first vessel (offline), opens the filter
 * dialog, or starts a background fleet load with a periodic update timer. SelectVessel, under a
 * lock, asks the current VesselViewModel to deactivate (which may defer), then builds and
 * activates a new one from the fleet by id. That view model's commands pan or zoom the map on its
 * dispatcher. Shared state is the selected view model, the two loading flags, and the stored
 * vessel id flags in AutoStatesStorage.
 */
using MapControl;
using ZalroVan.AccountManagement;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.PortalService;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Converters;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ZalroVan.UI.Controllers
{
    internal class FleetController : INotifyPropertyChanged
    {
        /// <summary>
        /// Z-index given to the fleet layer; it only orders the layer relative to other map
        /// children that also carry a Z-index.
        /// </summary>
        private const Int32 FleetLayerPriority = 6;
        private readonly FleetLayer _fleetLayer = new FleetLayer();
        private readonly ICommand _selectVesselCommand;
        /// <summary>
        /// Backing field; each change raises notifications for both SelectedVesselViewModel and
        /// IsVesselSelected, which the layer's visibility binding depends on.
        /// </summary>
        private VesselViewModel _selectedVesselViewModel;
        private Boolean _isLoadingData;
        /// <summary>
        /// Set to true only by loads started from Initialize or the filter dialog, so that
        /// OnFleetUpdatedFailed shows an error for those loads and stays silent for others.
        /// </summary>
        private Boolean _isManualLoadData = false;
        private FleetFilterState _fleetFilterState;
        /// <summary>
        /// Lock that serializes SelectVessel so two selections cannot interleave.
        /// </summary>
        private Object _vesselSelectSyncObject = new object();

        public event PropertyChangedEventHandler PropertyChanged;

        public FleetController(Map map, ICommand selectVesselCommand)
        {
            // The Z-index is set before the layer joins the map's children.
            Panel.SetZIndex(_fleetLayer, FleetLayerPriority);

            map.Children.Add(_fleetLayer);
            Map = map;

            //Binding visibility to MultiBinding
            _fleetLayer.SetBinding(UIElement.VisibilityProperty, new MultiBinding
            {
                Converter = new MultiVisibilityToVisibilityConverter(),
                ConverterParameter = "and",
                Bindings =
                {
                    //If vessel selected -> fleet hidden
                    new Binding("IsVesselSelected")
                    {
                        // Bound to this controller, so the value updates through
                        // PropertyChanged("IsVesselSelected"), raised from the
                        // SelectedVesselViewModel setter.
                        Source = this,
                        Converter = new BooleanToVisibilityInvertedConverter()
                    },
                    //Show fleet button state
                    new Binding("IsShowFleet")
                    {
                        Source = CurrentConfiguration.Instance.SettingsToolsState,
                        Converter = new BooleanToVisibilityConverter()
                    }
                }
            });

            // Each FleetFilterState assigned through UpdateState reaches the layer through this
            // binding.
            _fleetLayer.SetBinding(FleetLayer.FleetFilterStateProperty, new Binding("FleetFilterState") { Source = this });

            // The same command is handed to the layer and kept for SelectVesselFromStorage, which
            // executes it with a vessel id.
            _selectVesselCommand = _fleetLayer.SelectVesselCommand = selectVesselCommand;

            // Weak subscriptions keep the singleton managers from holding this controller alive;
            // OnLogOut removes these handlers.
            WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.AddHandler(
                UserConfigurationManager.Instance, 
                "FleetUpdatedFailed", 
                OnFleetUpdatedFailed);

            // Only the transport present at construction time is subscribed; OnLogOut applies the
            // same null check when unsubscribing.
            if (OfflineTransportManager.Instance.CurrentTransport != null)
                WeakEventManager<IOfflineTransport, EventArgs>.AddHandler(
                    OfflineTransportManager.Instance.CurrentTransport, "NewDataAvailable", OnNewDataAvailable);

            WeakEventManager<AutoStatesStorage, EventArgs>.AddHandler(
                AutoStatesStorage.Instance, "ActionUpdated", OnActionUpdated);

            WeakEventManager<AuthenticationManager, EventArgs>.AddHandler(
                AuthenticationManager.Instance, "LoggingOut", OnLogOut);
        }

        public void Initialize()
        {
            // When a vessel id was stored, every later FleetUpdated retries
            // SelectVesselFromStorage, which does nothing once the id is used or a vessel is
            // selected.
            if (AutoStatesStorage.Instance.VesselId != null)
            {
                WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.AddHandler(
                    UserConfigurationManager.Instance,
                    "FleetUpdated",
                    (sender, info) =>
                    {
                        SelectVesselFromStorage();
                    }
                    );
            }

            // Offline mode: show loading, auto-select the first vessel on the first fleet update,
            // and start the periodic timer.
            if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
            {
                IsLoadingData = true;

                // Subscribed before UpdateFleet is called, so an update raised during that call is
                // still handled.
                WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.AddHandler(
                    UserConfigurationManager.Instance, "FleetUpdated", OnOfflineFleetUpdated);

                UserConfigurationManager.Instance.UpdateFleet();
                UserConfigurationManager.Instance.FleetUpdateTimer();
            }
            else
            {
                // Admin or sales users get the filter dialog first unless it is hidden or a stored
                // vessel id still awaits use. Example: admin, filter shown, VesselId 42 and
                // IsVesselParameterUsed false skips the dialog and loads directly, so vessel 42
                // can be selected.
                if ((UserConfigurationManager.Instance.CurrentUser.IsAdmin || UserConfigurationManager.Instance.CurrentUser.IsSales) &&
                    !UserConfigurationManager.Instance.HideFleetFilter &&
                    (AutoStatesStorage.Instance.VesselId == null || AutoStatesStorage.Instance.IsVesselParameterUsed))
                    OpenFleetFilter();
                else
                    new Task(() =>
                        {
                            // Runs on a thread-pool task, so these property notifications are
                            // raised off the UI thread. LowBandwidth mode loads once and starts no
                            // timer.
                            IsLoadingData = true;
                            IsManualLoadData = true;
                            UserConfigurationManager.Instance.UpdateFleet();
                            if (CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.LowBandwidth)
                                UserConfigurationManager.Instance.FleetUpdateTimer();
                        }).Start();
            }
        }

        public void OpenFleetFilter()
        {
            // Queued on the application dispatcher, so the caller returns at once and the modal
            // dialog runs on the UI thread.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The timer is stopped while the dialog is open; it is restarted by the apply
                    // callback or by a cancel.
                    UserConfigurationManager.Instance.FleetUpdateTimerStop();

                    var filterDialog = new Controls.FleetFilter();
                    var viewModel = new FleetFilterViewModel(
                        UserConfigurationManager.Instance.HideFleetFilter, UserConfigurationManager.Instance.FleetFilterType,
                        UserConfigurationManager.Instance.FleetFilterValue, filterDialog.GetSetDialogResultCommand(),

                        (filterType, hideFilter, value) => SelectVessel(null, () =>
                        {
                            UserConfigurationManager.Instance.FleetFilterType = filterType;

                            // Both branches store the same value; any other filter type leaves
                            // FleetFilterValue unchanged.
                            if (filterType == PortalService.FleetFilter.Status)
                                UserConfigurationManager.Instance.FleetFilterValue = value;
                            else if (filterType == PortalService.FleetFilter.Customer)
                                UserConfigurationManager.Instance.FleetFilterValue = value;

                            UserConfigurationManager.Instance.HideFleetFilter = hideFilter;

                            new Task(() =>
                                {
                                    IsLoadingData = true;
                                    IsManualLoadData = true;
                                    UserConfigurationManager.Instance.UpdateFleet();
                                    if (CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.LowBandwidth)
                                        UserConfigurationManager.Instance.FleetUpdateTimer();
                                }).Start();
                        }));

                    filterDialog.DataContext = viewModel;

                    filterDialog.Closed += (sender, args) =>
                    {
                        // Restarts the timer only when DialogResult is explicitly false; the apply
                        // path restarts it inside its own task.
                        if (filterDialog.DialogResult.HasValue && !filterDialog.DialogResult.Value)
                            //Start updating if cancel is pressed
                            if (CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.LowBandwidth)
                                UserConfigurationManager.Instance.FleetUpdateTimer();
                    };

                    filterDialog.ShowDialog();
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to load fleet", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
                }
            }));
        }

        public Boolean IsVesselSelected
        {
            get
            {
                // Derived on every read; there is no backing field.
                return SelectedVesselViewModel != null;
            }
        }

        public Boolean IsLoadingData
        {
            get => _isLoadingData;

            set
            {
                _isLoadingData = value;
                // Notifies on every assignment, even when the value does not change.
                RaisePropertyChanged();
            }
        }

        public Boolean IsManualLoadData
        {
            get => _isManualLoadData;

            set
            {
                _isManualLoadData = value;
                RaisePropertyChanged();
            }
        }

        public VesselViewModel SelectedVesselViewModel
        {
            get { return _selectedVesselViewModel; }
            private set
            {
                // Reference comparison; assigning the same instance raises nothing.
                if (value != _selectedVesselViewModel)
                {
                    _selectedVesselViewModel = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged("IsVesselSelected");
                }
            }
        }

        public FleetFilterState FleetFilterState
        {
            get
            {
                return _fleetFilterState;
            }
            set
            {
                if (_fleetFilterState != value)
                {
                    _fleetFilterState = value;
                    RaisePropertyChanged();
                }
            }
        }

        public void UpdateState(Func<VesselModel, Boolean> filterFunc)
        {
            // Wraps the predicate in a new state object, which the constructor's binding pushes to
            // the layer.
            FleetFilterState = new FleetFilterState(filterFunc);
        }

        /// <summary>
        /// Selects vessel and initializes SelectedVessel class.
        /// </summary>
        /// <param name="postSelectionAction">Action that will be invoked after vessel is selected. 
        /// This action will not be invoked if user has declined vessel selection on the dialog window.</param>
        public void SelectVessel(Int32? vesselId, Action postSelectionAction = null)
        {
            //Avoid concurrent vessel selection if user selects next vessel without closing before closing confirmation
            lock (_vesselSelectSyncObject)
            {
                // Deactivate may refuse. It receives a callback that reruns this same selection on
                // the map dispatcher, and it may return an action to run now. The call then ends,
                // so postSelectionAction runs only if a later retry succeeds.
                if (SelectedVesselViewModel != null && !SelectedVesselViewModel.Deactivate(
                    //The same method but within the dispatcher thread
                    () => Map.Dispatcher.Invoke(() => SelectVessel(vesselId, postSelectionAction)),
                    out var deactivationAction))
                {
                    deactivationAction?.Invoke();
                    return;
                }

                // A null id only deselects; postSelectionAction still runs.
                if (vesselId == null)
                {
                    SelectedVesselViewModel = null; //Deselect current vessel

                    postSelectionAction?.Invoke();

                    return;
                }

                var fleet = UserConfigurationManager.Instance.GetFleet();

                // If the fleet is missing or the id is not found, the selection is cleared without
                // running postSelectionAction.
                if (fleet == null)
                {
                    SelectedVesselViewModel = null;
                    return;
                }

                // GetValueOrDefault maps vessels without an id to 0, so a requested id of 0
                // matches the first such vessel.
                var selected = fleet.FirstOrDefault(v => v.Vessel.Id.GetValueOrDefault() == vesselId);

                if (selected == null)
                {
                    SelectedVesselViewModel = null;
                    return;
                }

                // The new view model's callbacks route back here: data updates may recenter the
                // map, rect requests zoom it, and failed initialization deselects.
                SelectedVesselViewModel = new VesselViewModel(selected)
                {
                    VesselDataUpdatedCommand = new DelegateCommand(parameter =>
                    {
                        if (parameter is Location location)
                            CenterMapIfNeeded(location);
                    }),
                    ShowLocationRectCommand = new DelegateCommand(parameter =>
                    {
                        if (parameter is LocationRect rect)
                            ShowLocationRect(rect);
                    }),
                    InitializationFailedCommang = new DelegateCommand(parameter => SelectVessel(null))
                };

                // Activation happens inside the lock, before postSelectionAction.
                SelectedVesselViewModel.Activate();

                postSelectionAction?.Invoke();
            }
        }

        /// <summary>
        /// Removes the handlers the constructor added, so this controller stops reacting after
        /// logout.
        /// </summary>
        private void OnLogOut(Object sender, EventArgs e)
        {
            WeakEventManager<AutoStatesStorage, EventArgs>.RemoveHandler(
                AutoStatesStorage.Instance, "ActionUpdated", OnActionUpdated);
            WeakEventManager<AuthenticationManager, EventArgs>.RemoveHandler(
                AuthenticationManager.Instance, "LoggingOut", OnLogOut);
            WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.RemoveHandler(
                UserConfigurationManager.Instance, "FleetUpdatedFailed", OnFleetUpdatedFailed);

            if (OfflineTransportManager.Instance.CurrentTransport != null)
                WeakEventManager<IOfflineTransport, EventArgs>.RemoveHandler(
                    OfflineTransportManager.Instance.CurrentTransport, "NewDataAvailable", OnNewDataAvailable);
        }

        private void OnNewDataAvailable(Object sender, EventArgs e)
        {
            // Refreshes only when a vessel is selected; with no selection the event is ignored.
            SelectedVesselViewModel?.UpdateVesselData(false, true);
        }

        private void OnFleetUpdatedFailed(Object sender, UserConfigurationManager.FleetInfo e)
        {
            // Only manual loads report failure. Both flags are reset, so later timer failures stay
            // silent until the next manual load.
            if (IsManualLoadData)
            {
                MessageBoxEx.ShowDialog("Failed to load fleet", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);

                IsLoadingData = false;
                IsManualLoadData = false;
            }
        }

        private void OnActionUpdated(Object sender, EventArgs args)
        {
            if (SelectedVesselViewModel == null)
                SelectVesselFromStorage();
            else
                SelectVessel(null, SelectVesselFromStorage);
        }

        private void SelectVesselFromStorage()
        {
            // Acts at most once per stored id. It needs an id that is present and not yet used,
            // and no current selection.
            if (AutoStatesStorage.Instance.VesselId.HasValue && !AutoStatesStorage.Instance.IsVesselParameterUsed
                && SelectedVesselViewModel == null)
            {
                AutoStatesStorage.Instance.IsShowingAction = true;

                var vesselId = AutoStatesStorage.Instance.VesselId.Value;
                var fleet = UserConfigurationManager.Instance.GetFleet();

                // Selection goes through the shared command. If the vessel is missing or the
                // command is null, an error shows and IsVesselParameterUsed stays false. Example:
                // VesselId 42 present in the fleet executes the command and marks it used; if 42
                // is absent, the next FleetUpdated tries again.
                if (fleet != null && fleet.Any(model => model.Vessel.Id.GetValueOrDefault() == vesselId)
                    && _selectVesselCommand != null)
                    _selectVesselCommand.Execute(vesselId);
                else
                {
                    MessageBoxEx.ShowDialog("Cannot find this vessel.", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);

                    if (AutoStatesStorage.Instance.IsShowingAction)
                        AutoStatesStorage.Instance.IsShowingAction = false;

                    return;
                }

                AutoStatesStorage.Instance.IsVesselParameterUsed = true;
            }
        }

        private void OnOfflineFleetUpdated(Object sender, UserConfigurationManager.FleetInfo e)
        {
            // Removes itself first, so only the first offline fleet update auto-selects.
            WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.RemoveHandler(
                UserConfigurationManager.Instance, "FleetUpdated", OnOfflineFleetUpdated);

            var fleet = UserConfigurationManager.Instance.GetFleet()?.ToList();

            if (fleet == null || fleet.Count < 1)
                return;

            // Picks the first vessel in the fleet's order; an empty or missing fleet selects
            // nothing.
            var vesselId = fleet[0].Vessel.Id.GetValueOrDefault();

            // SelectVessel runs on the UI dispatcher rather than on the thread that raised the
            // event.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                SelectVessel(vesselId);
            }));
        }

        private void CenterMapIfNeeded(Location location)
        {
            // Off the map's thread, the call re-enters itself through the map dispatcher and
            // returns.
            if (!Map.Dispatcher.CheckAccess())
            {
                Map.Dispatcher.BeginInvoke(new Action(() =>
                {
                    CenterMapIfNeeded(location);
                }));

                return;
            }

            //Center map to vessel location if it's out of visible area
            if (Map.NormalizedBoundingRect.IsContain(location))
                return;

            Map.Center = location;
        }

        private void ShowLocationRect(LocationRect locationRect)
        {
            // Same dispatcher re-entry as CenterMapIfNeeded.
            if (!Map.Dispatcher.CheckAccess())
            {
                Map.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ShowLocationRect(locationRect);
                }));

                return;
            }

            //Zoom to location rect
            Map.ZoomToBounds(locationRect, 0.2, 13);
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] String propertyName = null)
        {
            // With no subscribers nothing happens; the name defaults to the calling member via
            // CallerMemberName.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Properties
        /// <summary>
        /// Assigned once in the constructor and used for dispatcher access and for panning and
        /// zooming.
        /// </summary>
        private Map Map { get; set; }

        #endregion
    }
}
