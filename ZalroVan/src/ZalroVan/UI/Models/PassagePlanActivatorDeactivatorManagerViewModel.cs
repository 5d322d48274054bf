/*
 * Tracks which passage plan or route is active for a vessel and drives the "set as active" and
 * "deactivate" commands for the current selection. Plans and routes share one integer ID space: a
 * passage plan keeps its positive ID and a route is stored as its ID negated, so one nullable
 * value names the active item. Changes to the vessel model, its detail object or a display setting
 * recompute that value. The recomputation then refreshes button states and the IsActive flags on
 * both bound lists. Activation and deactivation ask for confirmation, then call the vessel's
 * routes model on a background task while IsSaving is true.
 */
using JetBrains.Annotations;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Models
{
    internal class PassagePlanActivatorDeactivatorManagerViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public PassagePlanActivatorDeactivatorManagerViewModel(
            VesselViewModel vesselViewModel,
            BindingList<RouteViewModel> routeList,
            BindingList<PassagePlanInfoViewModel> passagePlanList
            )
        {
            _vesselViewModel = vesselViewModel;
            _routeList = routeList;
            if (_routeList != null)
            {
                // Only a Reset of the route list reapplies the active flags; _changedCollection is
                // true while this class resets the list itself, so its own reset does not re-enter
                // here.
                _routeList.ListChanged += (sender, args) =>
                {
                    if (args.ListChangedType != ListChangedType.Reset || _changedCollection)
                    {
                        return;
                    }
                    UpdateRoutesValues();
                };
            }

            _passagePlanList = passagePlanList;
            if (_passagePlanList != null)
            {
                // Same guard as the route list: external resets reapply the flags, self-triggered
                // resets are ignored.
                _passagePlanList.ListChanged += (sender, args) =>
                {
                    if (args.ListChangedType != ListChangedType.Reset || _changedCollection)
                    {
                        return;
                    }
                    UpdatePassagePlansValues();
                };
            }

            // When the vessel model is replaced, the handler moves from the old VesselDetail to
            // the new one before recomputing; the weak subscription does not keep this view model
            // alive through the vessel view model.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(_vesselViewModel, "PropertyChanged", (sender, args) =>
            {
                if ("VesselModel" != args.PropertyName)
                {
                    return;
                }
                UnsubscribeFromActivePassagePlanChangedEvent();
                SubscribeToActivePassagePlanChangedEvent();
                ReinitializeValues();
            });

            // Toggling IsNotShowActivePassagePlan changes route visibility rules, so only the
            // route list needs refreshing.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) =>
            {
                if ("IsNotShowActivePassagePlan" != args.PropertyName)
                {
                    return;
                }
                UpdateRoutesValues();
            });

            // Initial wiring uses the same subscribe-then-recompute order as a vessel model
            // change, so state is valid before any command runs.
            SubscribeToActivePassagePlanChangedEvent();
            ReinitializeValues();

            SetAsActiveCommand = new DelegateCommand(SetAsActive);
            DeactivateCommand = new DelegateCommand(Deacivate);
        }

        #region Properties

        public ICommand SetAsActiveCommand
        {
            get;
            private set;
        }

        public ICommand DeactivateCommand
        {
            get;
            private set;
        }

        public bool IsSetAsActiveEnabled
        {
            get
            {
                return _isSetAsActiveEnabled;
            }
            private set
            {
                if (_isSetAsActiveEnabled != value)
                {
                    _isSetAsActiveEnabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsDeactivationEnabled
        {
            get
            {
                return _isDeactivationEnabled;
            }
            private set
            {
                if (_isDeactivationEnabled != value)
                {
                    _isDeactivationEnabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsSaving
        {
            get
            {
                return _isSaving;
            }
            private set
            {
                if (_isSaving != value)
                {
                    _isSaving = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Stores the selection and derives button states from it. Positive IDs are passage plans,
        /// negative IDs are routes. No selection, or a route selected while the vessel uses passage
        /// planning, disables both buttons.
        /// </summary>
        public void UpdateStates(int? selectedId)
        {
            _selectedId = selectedId;
            if (!_selectedId.HasValue || (_selectedId.Value < 0 && _isHasPassagePlanning))
            {
                SetDefaultValues();
                return;
            }
            // Example: active route 7 is stored as -7; selecting -7 gives SetAsActive false and
            // Deactivation true, while selecting 12 or -3 gives the reverse. The two flags are
            // always opposites here.
            IsSetAsActiveEnabled = !_activePassagePlanOrRouteId.HasValue || _activePassagePlanOrRouteId.Value != _selectedId.Value;
            IsDeactivationEnabled = !IsSetAsActiveEnabled;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Detaches from the exact VesselDetail instance that was subscribed, since the vessel
        /// model may already point to a new one.
        /// </summary>
        private void UnsubscribeFromActivePassagePlanChangedEvent()
        {
            if (_vesselDetail != null)
            {
                _vesselDetail.PropertyChanged -= OnVesselDetailPropertyChanged;
                _vesselDetail = null;
            }
        }

        /// <summary>
        /// Subscribes only when the whole chain down to VesselDetail exists; otherwise
        /// _vesselDetail stays null and the active ID resolves to null.
        /// </summary>
        private  void SubscribeToActivePassagePlanChangedEvent()
        {
            if (_vesselViewModel != null && _vesselViewModel.VesselModel != null 
                && _vesselViewModel.VesselModel.VesselDetail != null)
            {
                _vesselDetail = _vesselViewModel.VesselModel.VesselDetail;
                _vesselDetail.PropertyChanged += OnVesselDetailPropertyChanged;
            }
        }

        /// <summary>
        /// Any property change on the detail object triggers a full recompute, whatever the
        /// property name.
        /// </summary>
        private void OnVesselDetailPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            ReinitializeValues();
        }

        private void SetDefaultValues()
        {
            IsSetAsActiveEnabled = IsDeactivationEnabled = false;
        }

        /// <summary>
        /// Recomputes the active ID and then pushes it to buttons and both lists. The ID is null
        /// unless the active entry has a Route. When it does, a PassagePlanId wins; otherwise the
        /// route ID is negated, e.g. route 5 with no plan gives -5.
        /// </summary>
        private void ReinitializeValues()
        {
            _activePassagePlanOrRouteId = _vesselDetail == null || _vesselDetail.ActivePassagePlanOrRoute == null || _vesselDetail.ActivePassagePlanOrRoute.Route == null ? null :
               _vesselDetail.ActivePassagePlanOrRoute.PassagePlanId ?? _vesselDetail.ActivePassagePlanOrRoute.Route.ID * -1;
            _isHasPassagePlanning = _vesselDetail != null && _vesselDetail.IsHasPassagePlanning;
            // Reruns the selection logic with the stored selection, because the active ID or
            // passage-planning flag may have changed.
            UpdateStates(_selectedId);
            UpdateRoutesValues();
            UpdatePassagePlansValues();
        }

        /// <summary>
        /// Marks the one passage plan whose ID equals the active ID. Routes, stored as negative
        /// IDs, never match a positive plan ID.
        /// </summary>
        private void UpdatePassagePlansValues()
        {
            if (_passagePlanList == null || _passagePlanList.Count <= 0)
            {
                return;
            }

            // List-change events are suppressed while items are updated one by one, then a single
            // reset notifies bindings once.
            _passagePlanList.RaiseListChangedEvents = false;
            foreach (PassagePlanInfoViewModel passagePlan in  _passagePlanList)
            {
                if (passagePlan != null && passagePlan.PassagePlanModel != null && passagePlan.PassagePlanModel.PassagePlanInfo != null)
                {
                    int passagePlanId = passagePlan.PassagePlanModel.PassagePlanInfo.Id;
                    bool isActive = _activePassagePlanOrRouteId.HasValue && _activePassagePlanOrRouteId.Value == passagePlanId;
                    passagePlan.IsActive = isActive;
                }
            }
            _passagePlanList.RaiseListChangedEvents = true;
            ResetBindings(_passagePlanList.ResetBindings);
        }

        /// <summary>
        /// Route flags are not maintained when the vessel uses passage planning.
        /// </summary>
        private void UpdateRoutesValues()
        {
            if (_routeList == null || _routeList.Count <= 0 ||
                _isHasPassagePlanning)
            {
                return;
            }

            _routeList.RaiseListChangedEvents = false;
            // The route being edited is found so an active route is not forced visible on top of
            // its edit copy.
            int? selectedRouteId = _vesselViewModel == null || _vesselViewModel.VesselRoutesSubViewModel == null 
                || _vesselViewModel.VesselRoutesSubViewModel.EditedRoute == null ? null :  
                _vesselViewModel.VesselRoutesSubViewModel.EditedRoute.RouteId;
            foreach (RouteViewModel route in _routeList)
            {
                if (route != null && route.RouteModel != null && route.RouteModel.Route != null)
                {
                    // Negated to compare in the same signed space as _activePassagePlanOrRouteId.
                    int routeId = route.RouteModel.Route.ID * -1;
                    bool isActive =  _activePassagePlanOrRouteId.HasValue && _activePassagePlanOrRouteId.Value == routeId;
                    route.IsActive = isActive;
                    // A hidden active route is shown unless the setting hides the active plan; it
                    // stays hidden if it is the route being edited.
                    if (isActive && !route.IsRouteVisible && !CurrentConfiguration.Instance.SettingsToolsState.IsNotShowActivePassagePlan)
                    {
                        route.IsRouteVisible = !selectedRouteId.HasValue || selectedRouteId.Value != route.RouteModel.Route.ID;
                    }
                    // The active route's visibility is locked unless the setting hides the active
                    // plan; inactive routes can always be toggled.
                    route.IsRouteVisibilityCanBeChanged = !isActive || CurrentConfiguration.Instance.SettingsToolsState.IsNotShowActivePassagePlan;
                }
            }
            _routeList.RaiseListChangedEvents = true;
            ResetBindings(_routeList.ResetBindings);
        }

        /// <summary>
        /// Bound lists must be reset on the UI thread; calls from other threads, such as vessel
        /// detail notifications, are queued to the dispatcher and run later rather than inline.
        /// </summary>
        private void ResetBindings(Action action)
        {
            if (!System.Windows.Application.Current.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => { UpdateValues(action); }));
                return;
            }
            UpdateValues(action);
        }

        /// <summary>
        /// Raises _changedCollection around the reset so the ListChanged handlers registered in the
        /// constructor skip the resulting Reset event.
        /// </summary>
        private void UpdateValues(Action action)
        {
            _changedCollection = true;
            action();
            _changedCollection = false;
        }

        /// <summary>
        /// Passes the current selection, which may be a negative route ID, as the new active ID.
        /// </summary>
        private void SetAsActive(object parameter)
        {
            if (!_selectedId.HasValue)
            {
                return;
            }

            string elementType = GetElementString();
            string confirmationString = string.Format("Do you really want to make this {0} active?", elementType);
            string failedString = string.Format("Failed to set {0} as active.", elementType);
            string succeededString = string.Format("This {0} has been set as active successfully.", elementType);
            SetActivePassagePlan(confirmationString, failedString, succeededString, _selectedId);
        }

        /// <summary>
        /// Passes null as the ID, which clears the active plan or route instead of naming one.
        /// </summary>
        private void Deacivate(object parameter)
        {
            if (!_selectedId.HasValue)
            {
                return;
            }
            string elementType = GetElementString();
            string confirmationString = string.Format("Do you really want to deactivate this {0}?", elementType);
            string failedString = string.Format("Failed to deactivate this {0}.", elementType);
            string succeededString = string.Format("This {0} has been deactivated successfully.", elementType);
            SetActivePassagePlan(confirmationString, failedString, succeededString, null);
        }

        /// <summary>
        /// Chooses the noun for the dialog texts from the sign of the selection; an ID of zero or
        /// no selection leaves it empty.
        /// </summary>
        private string GetElementString()
        {
            string elementType = string.Empty;
            if (_selectedId != null)
            {
                if (_selectedId.Value > 0)
                {
                    elementType = "passage plan";
                }
                else if (_selectedId.Value < 0)
                {
                    elementType = "route";
                }
            }

            return elementType;
        }

        /// <summary>
        /// The confirmation dialog calls back with the pressed button; anything but Yes leaves
        /// state unchanged. On Yes, the save runs on a background task and a result dialog is shown
        /// from that task.
        /// </summary>
        private void SetActivePassagePlan(string confirmationString, string failedString, string succeededString, int? id)
        {
            MessageBoxEx.ShowDialog(confirmationString, "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm,
               (button) =>
               {
                   if (MessageBoxEx.Buttons.Yes != button)
                   {
                       return;
                   }
                   // Set before the task starts and cleared on both the success and exception
                   // paths.
                   IsSaving = true;
                   Task task = new Task(() =>
                   {
                       try
                       {
                           // A false result and a thrown exception both show the same failure
                           // text; only the exception is logged.
                           if (!_vesselViewModel.VesselModel.VesselRoutesSubModel.SetActivePassagePlan(id))
                           {
                               MessageBoxEx.ShowDialog(failedString, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                           }
                           else
                           {
                               MessageBoxEx.ShowDialog(succeededString, "Succeeded", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None);
                           }
                           IsSaving = false;
                       }
                       catch (Exception e)
                       {
                           MessageBoxEx.ShowDialog(failedString, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                           Logger.Log(Logger.LoggingType.Error, "[PassagePlanActivatorDeactivatorManagerViewModel.SetActivePassagePlan.Task]", string.Empty, e);
                           IsSaving = false;
                       }
                   });
                   task.Start();
               }, null
           );
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters above raise the
        /// correct notification without passing it.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Private Memebers

        /// <summary>
        /// The detail object currently subscribed to, held so the handler can be removed from that
        /// same instance later.
        /// </summary>
        private OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselDetailsViewModel _vesselDetail;
        private VesselViewModel _vesselViewModel;
        private BindingList<RouteViewModel> _routeList;
        private BindingList<PassagePlanInfoViewModel> _passagePlanList;
        private bool _isSetAsActiveEnabled = false;
        private bool _isDeactivationEnabled = false;
        private bool _isSaving = false;
        /// <summary>
        /// Signed ID of the active item: positive for a passage plan, negative for a route, null
        /// when nothing is active.
        /// </summary>
        private int? _activePassagePlanOrRouteId;
        private bool _isHasPassagePlanning;
        /// <summary>
        /// True only while this class is resetting a list, so the self-caused Reset events are
        /// ignored.
        /// </summary>
        private bool _changedCollection;
        /// <summary>
        /// Last selection passed to UpdateStates, reused whenever the active item is recomputed.
        /// </summary>
        private int? _selectedId;

        #endregion

    }
}
