using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.BL.Routes;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Panels;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's routes tab. While it is open it lists the vessel's routes and passage plans,
    /// loaded by the vessel's routes sub-model; a route the user makes visible, and the route being
    /// edited, are drawn by the routes map layer, which is bound to Routes and EditedRoutes. The
    /// lists keep their instances, so the layer and the activation manager keep following them.
    /// Server calls run off the UI thread; their results come back through the dispatcher.
    /// </summary>
    internal class VesselRoutesSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;
        private VesselRoutesSubModel _routesSubModel;
        private EditableRoute _editedRoute;
        private EditableWaypoint _selectedWaypoint;
        private RouteViewModel _selectedRoute;
        private PassagePlanInfoViewModel _selectedPassagePlan;
        private RouteExportFormatInfoViewModel[] _exportFormats;
        private RouteExportFormatInfoViewModel _selectedExportFormat;
        private bool _isUpdateNeeded;
        private bool _isBusy;

        public VesselRoutesSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            Routes = new BindingList<RouteViewModel>();
            // A saved route replaces the route of its model on the saving thread, which the list
            // passes on as an item change.
            BindingOperations.EnableCollectionSynchronization(Routes, Routes);
            PassagePlans = new BindingList<PassagePlanInfoViewModel>();
            EditedRoutes = new BindingList<RouteViewModel>();
            PassagePlanManager = new PassagePlanActivatorDeactivatorManagerViewModel(vesselViewModel, Routes, PassagePlans);

            BringRouteIntoViewCommand = new DelegateCommand(BringRouteIntoView);
            NewRouteCommand = new DelegateCommand(parameter => EditedRoute = new EditableRoute("New route"));
            EditRouteCommand = new DelegateCommand(EditRoute);
            AddWaypointCommand = new DelegateCommand(AddWaypoint, parameter => EditedRoute != null);
            RemoveWaypointCommand = new DelegateCommand(parameter => EditedRoute?.Waypoints.Remove(SelectedWaypoint), parameter => SelectedWaypoint != null);
            SaveRouteCommand = new DelegateCommand(SaveRoute, parameter => EditedRoute != null && EditedRoute.IsValid && !IsBusy);
            CancelEditingCommand = new DelegateCommand(parameter => EditedRoute = null);
            DeleteRouteCommand = new DelegateCommand(DeleteRoute);
            ImportRoutesCommand = new DelegateCommand(ImportRoutes);
            ExportRouteCommand = new DelegateCommand(ExportRoute);
            ShowPassagePlanDetailsCommand = new DelegateCommand(ShowPassagePlanDetails);

            // Every vessel reload brings a new routes sub-model, which took over the loaded
            // routes; the open tab follows it.
            vesselViewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName != "VesselModel" || !IsActivated)
                    return;
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (IsActivated)
                        SetRoutesSubModel(_vesselViewModel.VesselModel?.VesselRoutesSubModel);
                }));
            };
        }

        #region Commands

        /// <summary>
        /// Takes a RouteViewModel and moves the map to it.
        /// </summary>
        public ICommand BringRouteIntoViewCommand { get; private set; }

        public ICommand NewRouteCommand { get; private set; }

        /// <summary>
        /// Takes the RouteViewModel to edit; its waypoints are loaded first if it has none yet.
        /// </summary>
        public ICommand EditRouteCommand { get; private set; }

        /// <summary>
        /// Adds a waypoint after the selected one (at the end when none is selected).
        /// </summary>
        public ICommand AddWaypointCommand { get; private set; }

        public ICommand RemoveWaypointCommand { get; private set; }

        public ICommand SaveRouteCommand { get; private set; }

        public ICommand CancelEditingCommand { get; private set; }

        /// <summary>
        /// Takes the RouteViewModel to delete.
        /// </summary>
        public ICommand DeleteRouteCommand { get; private set; }

        public ICommand ImportRoutesCommand { get; private set; }

        /// <summary>
        /// Takes the RouteViewModel to export, in the selected format, or as it was imported when
        /// no format is selected.
        /// </summary>
        public ICommand ExportRouteCommand { get; private set; }

        /// <summary>
        /// Takes the PassagePlanInfoViewModel whose details (the plan's PDF) to show.
        /// </summary>
        public ICommand ShowPassagePlanDetailsCommand { get; private set; }

        #endregion

        #region Properties

        public BindingList<RouteViewModel> Routes { get; private set; }

        public BindingList<PassagePlanInfoViewModel> PassagePlans { get; private set; }

        /// <summary>
        /// The route being edited, as the routes map layer draws it (empty when none is edited).
        /// </summary>
        public BindingList<RouteViewModel> EditedRoutes { get; private set; }

        /// <summary>
        /// Sets the selected route or passage plan as the vessel's active one, or deactivates it.
        /// </summary>
        public PassagePlanActivatorDeactivatorManagerViewModel PassagePlanManager { get; private set; }

        /// <summary>
        /// The route open in the route editor; null when none is edited.
        /// </summary>
        public EditableRoute EditedRoute
        {
            get { return _editedRoute; }
            set
            {
                if (_editedRoute != null)
                    _editedRoute.Waypoints.ListChanged -= OnEditedWaypointsChanged;
                _editedRoute = value;
                if (_editedRoute != null)
                    _editedRoute.Waypoints.ListChanged += OnEditedWaypointsChanged;
                SelectedWaypoint = null;
                OnEditedWaypointsChanged(null, null);
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsEditing));
            }
        }

        public bool IsEditing
        {
            get { return EditedRoute != null; }
        }

        public EditableWaypoint SelectedWaypoint
        {
            get { return _selectedWaypoint; }
            set
            {
                _selectedWaypoint = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The selected route; selecting it offers its activation (routes go by negated ids).
        /// </summary>
        public RouteViewModel SelectedRoute
        {
            get { return _selectedRoute; }
            set
            {
                _selectedRoute = value;
                RaisePropertyChanged();
                if (value == null)
                    return;
                SelectedPassagePlan = null;
                PassagePlanManager.UpdateStates(value.RouteModel?.Route == null ? (int?)null : -value.RouteModel.Route.ID);
            }
        }

        public PassagePlanInfoViewModel SelectedPassagePlan
        {
            get { return _selectedPassagePlan; }
            set
            {
                _selectedPassagePlan = value;
                RaisePropertyChanged();
                if (value == null)
                    return;
                SelectedRoute = null;
                PassagePlanManager.UpdateStates(value.PassagePlanModel?.PassagePlanInfo?.Id);
            }
        }

        /// <summary>
        /// The formats a route can be exported in; empty when only the imported form can be had.
        /// </summary>
        public RouteExportFormatInfoViewModel[] ExportFormats
        {
            get { return _exportFormats; }
            private set
            {
                _exportFormats = value;
                RaisePropertyChanged();
            }
        }

        public RouteExportFormatInfoViewModel SelectedExportFormat
        {
            get { return _selectedExportFormat; }
            set
            {
                _selectedExportFormat = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A save, delete, import, export or passage plan load is running.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy == value)
                    return;
                _isBusy = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// The routes and passage plans are loaded again the next time the tab opens, or at once
        /// when it is open.
        /// </summary>
        public void LazyUpdate()
        {
            _isUpdateNeeded = true;
            if (IsActivated && _routesSubModel != null)
            {
                _isUpdateNeeded = false;
                _routesSubModel.UpdateRoutes();
                _routesSubModel.UpdatePassagePlans();
            }
        }

        protected override void ActivateInternal()
        {
            SetRoutesSubModel(_vesselViewModel.VesselModel?.VesselRoutesSubModel);
            if (_routesSubModel == null)
                return;

            if (_routesSubModel.Routes == null || _isUpdateNeeded)
                _routesSubModel.UpdateRoutes();
            if (_routesSubModel.PassagePlans == null || _isUpdateNeeded)
                _routesSubModel.UpdatePassagePlans();
            _isUpdateNeeded = false;

            if (ExportFormats == null)
            {
                var routesSubModel = _routesSubModel;
                Task.Run(() =>
                {
                    var formats = routesSubModel.GetExportFormatInfos();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => ExportFormats = formats));
                });
            }
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            SetRoutesSubModel(null);
            return true;
        }

        private void SetRoutesSubModel(VesselRoutesSubModel routesSubModel)
        {
            if (_routesSubModel != null)
                _routesSubModel.PropertyChanged -= OnRoutesSubModelPropertyChanged;

            _routesSubModel = routesSubModel;

            if (_routesSubModel != null)
                _routesSubModel.PropertyChanged += OnRoutesSubModelPropertyChanged;

            UpdateRoutesList();
            UpdatePassagePlansList();
        }

        /// <summary>
        /// The sub-model loads on a worker thread, so the lists are rebuilt on the dispatcher.
        /// </summary>
        private void OnRoutesSubModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != _routesSubModel)
                return;
            if (e.PropertyName == "Routes")
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdateRoutesList));
            else if (e.PropertyName == "PassagePlans")
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdatePassagePlansList));
        }

        /// <summary>
        /// Routes shown on the map stay shown when the list is rebuilt after a reload.
        /// </summary>
        private void UpdateRoutesList()
        {
            var routes = _routesSubModel?.Routes;
            var visibleRouteIds = Routes.Where(r => r.IsRouteVisible && r.RouteModel?.Route != null).Select(r => r.RouteModel.Route.ID).ToList();
            Routes.RaiseListChangedEvents = false;
            Routes.Clear();
            foreach (var route in routes ?? Enumerable.Empty<RouteModel>())
            {
                Routes.Add(new RouteViewModel(route)
                {
                    IsRouteVisible = route.Route != null && visibleRouteIds.Contains(route.Route.ID)
                });
            }
            Routes.RaiseListChangedEvents = true;
            Routes.ResetBindings();
        }

        private void UpdatePassagePlansList()
        {
            var passagePlans = _routesSubModel?.PassagePlans;
            PassagePlans.RaiseListChangedEvents = false;
            PassagePlans.Clear();
            foreach (var passagePlan in passagePlans ?? Enumerable.Empty<IPassagePlanInfo>())
            {
                PassagePlans.Add(new PassagePlanInfoViewModel(new PassagePlanModel(passagePlan)));
            }
            PassagePlans.RaiseListChangedEvents = true;
            PassagePlans.ResetBindings();
        }

        /// <summary>
        /// The edited route is drawn anew after each change of its waypoints.
        /// </summary>
        private void OnEditedWaypointsChanged(object sender, ListChangedEventArgs e)
        {
            EditedRoutes.RaiseListChangedEvents = false;
            EditedRoutes.Clear();
            if (EditedRoute != null)
                EditedRoutes.Add(new RouteViewModel(new RouteModel(EditedRoute)) { IsRouteVisible = true, IsHighlighted = true });
            EditedRoutes.RaiseListChangedEvents = true;
            EditedRoutes.ResetBindings();
        }

        private void BringRouteIntoView(object parameter)
        {
            var route = (parameter as RouteViewModel)?.RouteModel?.Route;
            if (route == null || route.WaypointCount == 0)
                return;

            var rect = RouteUtils.CalculateRouteBounding(route);
            if (rect != null)
                _vesselViewModel.ShowLocationRectCommand?.Execute(rect);
        }

        private void EditRoute(object parameter)
        {
            var routeModel = (parameter as RouteViewModel)?.RouteModel;
            if (routeModel?.Route == null)
                return;

            if (routeModel.HasOnlyBaseData)
            {
                routeModel.LoadRouteFullData(OnFailed, () => EditedRoute = new EditableRoute(routeModel.Route));
                return;
            }
            EditedRoute = new EditableRoute(routeModel.Route);
        }

        private void AddWaypoint(object parameter)
        {
            var waypoints = EditedRoute.Waypoints;
            var previous = SelectedWaypoint ?? waypoints.LastOrDefault();
            var waypoint = new EditableWaypoint
            {
                Latitude = previous?.Latitude ?? 0,
                Longitude = previous?.Longitude ?? 0
            };
            waypoints.Insert(previous == null ? waypoints.Count : waypoints.IndexOf(previous) + 1, waypoint);
            SelectedWaypoint = waypoint;
        }

        private void SaveRoute(object parameter)
        {
            var route = EditedRoute;
            var routesSubModel = _routesSubModel;
            if (route == null || routesSubModel == null)
                return;

            RunBusy(() => routesSubModel.SaveRoute(route), isSaved =>
            {
                if (!isSaved)
                {
                    OnFailed($"Failed to save the route \"{route.Name}\".");
                    return;
                }
                if (EditedRoute == route)
                    EditedRoute = null;
            });
        }

        private void DeleteRoute(object parameter)
        {
            var route = (parameter as RouteViewModel)?.RouteModel?.Route;
            var routesSubModel = _routesSubModel;
            if (route == null || routesSubModel == null)
                return;

            MessageBoxEx.ShowDialog($"Do you really want to delete the route \"{route.Name}\"?", "Please confirm",
                MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm, button =>
                {
                    if (MessageBoxEx.Buttons.Yes != button)
                        return;
                    RunBusy(() => routesSubModel.DeleteRoute(route.ID), isDeleted =>
                    {
                        if (!isDeleted)
                            OnFailed($"Failed to delete the route \"{route.Name}\".");
                    });
                });
        }

        /// <summary>
        /// Imports the routes of a file (a route file or a zip archive of them) and reloads the
        /// list.
        /// </summary>
        private void ImportRoutes(object parameter)
        {
            var routesSubModel = _routesSubModel;
            if (routesSubModel == null)
                return;

            var dialog = new OpenFileDialog { Title = "Choose route file", Filter = "Route files (*.*)|*.*" };
            if (dialog.ShowDialog() != true)
                return;
            var filePath = dialog.FileName;

            RunBusy(() =>
            {
                string errorMessage;
                var count = routesSubModel.ImportRoutes(Path.GetFileName(filePath), File.ReadAllBytes(filePath), out errorMessage);
                routesSubModel.UpdateRoutes();
                return Tuple.Create(count, errorMessage);
            }, result =>
            {
                if (result == null)
                {
                    OnFailed($"Failed to import routes from {Path.GetFileName(filePath)}.");
                    return;
                }
                var message = $"{result.Item1} route(s) imported from {Path.GetFileName(filePath)}."
                              + (string.IsNullOrEmpty(result.Item2) ? string.Empty : "\n\n" + result.Item2);
                MessageBoxEx.ShowDialog(message, result.Item1 > 0 ? "Import" : "Error", MessageBoxEx.MessageBoxExButton.Ok,
                    result.Item1 > 0 ? MessageBoxEx.IconType.Info : MessageBoxEx.IconType.Error);
            });
        }

        private void ExportRoute(object parameter)
        {
            var route = (parameter as RouteViewModel)?.RouteModel?.Route;
            var routesSubModel = _routesSubModel;
            var format = SelectedExportFormat;
            if (route == null || routesSubModel == null)
                return;

            RunBusy(() =>
            {
                string fileName = null;
                var data = format == null
                    ? routesSubModel.GetRouteExportData(route.ID, out fileName)
                    : routesSubModel.GetRouteExportData(route.ID, format.Format);
                return Tuple.Create(data, fileName ?? route.Name + format?.Extension);
            }, result =>
            {
                if (result?.Item1 == null)
                {
                    OnFailed($"Failed to export the route \"{route.Name}\".");
                    return;
                }
                var dialog = new SaveFileDialog { Title = "Choose file name", FileName = result.Item2, OverwritePrompt = true };
                if (dialog.ShowDialog() != true)
                    return;
                try
                {
                    File.WriteAllBytes(dialog.FileName, result.Item1);
                }
                catch (Exception ex)
                {
                    OnFailed($"Failed to save the route to file {dialog.FileName}: {ex.Message}");
                }
            });
        }

        private void ShowPassagePlanDetails(object parameter)
        {
            var passagePlanId = (parameter as PassagePlanInfoViewModel)?.PassagePlanModel?.PassagePlanInfo?.Id;
            var routesSubModel = _routesSubModel;
            if (passagePlanId == null || routesSubModel == null)
                return;

            RunBusy(() => routesSubModel.GetPassagePlan(passagePlanId.Value), passagePlan =>
            {
                if (passagePlan == null)
                {
                    OnFailed("Failed to load the passage plan.");
                    return;
                }
                var window = new PassagePlanDetailsWindow();
                window.DataContext = new PassagePlanDetailsViewModel(passagePlan) { OwnerWindow = window };
                window.Show();
            });
        }

        /// <summary>
        /// Runs the server call on a pool thread and hands its result to the UI thread.
        /// </summary>
        private void RunBusy<T>(Func<T> call, Action<T> onDone)
        {
            IsBusy = true;
            Task.Run(() =>
            {
                T result = default(T);
                try
                {
                    result = call();
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[VesselRoutesSubViewModel.RunBusy]", string.Empty, ex);
                }
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IsBusy = false;
                    onDone(result);
                }));
            });
        }

        private static void OnFailed(string message)
        {
            MessageBoxEx.ShowDialog(message, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
        }
    }
}
