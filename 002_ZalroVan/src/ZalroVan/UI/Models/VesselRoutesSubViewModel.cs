using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ZalroVan.BL;
using ZalroVan.BL.Routes;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's routes tab. While it is open it lists the vessel's routes, loaded by the
    /// vessel's routes sub-model; a route the user makes visible is drawn by the routes map layer,
    /// which is bound to Routes. The list is dropped when the tab closes.
    /// </summary>
    internal class VesselRoutesSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;
        private VesselRoutesSubModel _routesSubModel;
        private BindingList<RouteViewModel> _routes;
        private EditableRoute _editedRoute;
        private bool _isUpdateNeeded;

        public VesselRoutesSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;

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

        public BindingList<RouteViewModel> Routes
        {
            get { return _routes; }
            private set
            {
                _routes = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The route open in the route editor; null when none is edited.
        /// </summary>
        public EditableRoute EditedRoute
        {
            get { return _editedRoute; }
            set
            {
                _editedRoute = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The routes are loaded again the next time the tab opens, or at once when it is open.
        /// </summary>
        public void LazyUpdate()
        {
            _isUpdateNeeded = true;
            if (IsActivated && _routesSubModel != null)
            {
                _isUpdateNeeded = false;
                _routesSubModel.UpdateRoutes();
            }
        }

        protected override void ActivateInternal()
        {
            SetRoutesSubModel(_vesselViewModel.VesselModel?.VesselRoutesSubModel);
            if (_routesSubModel != null && (_routesSubModel.Routes == null || _isUpdateNeeded))
            {
                _isUpdateNeeded = false;
                _routesSubModel.UpdateRoutes();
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
        }

        /// <summary>
        /// The sub-model loads on a worker thread, so the list is rebuilt on the dispatcher.
        /// </summary>
        private void OnRoutesSubModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Routes" && sender == _routesSubModel)
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdateRoutesList));
        }

        /// <summary>
        /// Routes shown on the map stay shown when the list is rebuilt after a reload.
        /// </summary>
        private void UpdateRoutesList()
        {
            var routes = _routesSubModel?.Routes;
            var visibleRouteIds = Routes?.Where(r => r.IsRouteVisible && r.RouteModel?.Route != null).Select(r => r.RouteModel.Route.ID).ToList();
            Routes = routes == null ? null : new BindingList<RouteViewModel>(routes.Select(route => new RouteViewModel(route)
            {
                IsRouteVisible = visibleRouteIds != null && route.Route != null && visibleRouteIds.Contains(route.Route.ID)
            }).ToList());
        }
    }
}
