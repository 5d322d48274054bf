/*
 * Keeps one vessel's routes and passage plans as bindable lists. It loads them on background tasks
 * through UserConfigurationManager and sends edits (save, delete, activate) back through the same
 * manager. Initialize must run first, because it fixes the vessel id that every manager call uses.
 * UpdateFromPrevious carries the lists over from an earlier instance and restarts any load that
 * instance still had running. The loading flags let a bound view see when a fetch is in flight,
 * and after a save or delete the cached list is patched in place when the item is found and
 * reloaded otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZalroVan.Auxiliary;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL
{
    internal class VesselRoutesSubModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Vessel this sub-model serves; set only by Initialize and read for its VesselDetail when
        /// activating, saving or deleting.
        /// </summary>
        private VesselModel _vesselModel;

        /// <summary>
        /// Id passed to the manager calls; stays 0 when neither Vessel nor VesselDetail is present,
        /// and a null Id also yields 0.
        /// </summary>
        private int _vesselId;

        private List<RouteModel> _routes;

        private List<IPassagePlanInfo> _passagePlans;

        /// <summary>
        /// True while a routes fetch runs; UpdateRoutes returns early while it is set.
        /// </summary>
        private bool _isLoadingRoutes;

        /// <summary>
        /// True while a passage-plan fetch runs; UpdatePassagePlans returns early while it is set.
        /// </summary>
        private bool _isLoadingPassagePlans;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region INIT AND UPDATE

        /// <summary>
        /// A null model returns at once and leaves any earlier model and id in place.
        /// </summary>
        public void Initialize(VesselModel vesselModel)
        {
            if (vesselModel == null)
                return;

            _vesselModel = vesselModel;

            // Cleared first so that a model with neither Vessel nor VesselDetail does not keep the
            // id of a previously given model.
            _vesselId = 0;
            // Vessel wins over VesselDetail when both are present.
            if (_vesselModel.Vessel != null)
                _vesselId = _vesselModel.Vessel.Id.GetValueOrDefault();
            else if (_vesselModel.VesselDetail != null)
                _vesselId = _vesselModel.VesselDetail.Id.GetValueOrDefault();
        }

        /// <summary>
        /// Takes over the previous instance's list references (not copies), so both instances share
        /// the same List objects.
        /// </summary>
        public void UpdateFromPrevious(VesselRoutesSubModel subModel)
        {
            if (subModel == null)
                return;

            Routes = subModel.Routes;
            PassagePlans = subModel.PassagePlans;

            // A load still running on the old instance writes its result into the old object, so a
            // fresh load is started to fill this one.
            if (subModel.IsLoadingRoutes)
                UpdateRoutes();

            if (subModel.IsLoadingPassagePlans)
                UpdatePassagePlans();
        }

        /// <summary>
        /// Refreshes only lists that were loaded before; a null list, never loaded or cleared by
        /// Reset, stays null here.
        /// </summary>
        public void Update()
        {
            if (Routes != null)
                UpdateRoutes();

            if (PassagePlans != null)
                UpdatePassagePlans();
        }
        #endregion

        #region BINDABLE_PROPERTIES
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same reference is
        /// assigned again.
        /// </summary>
        public List<RouteModel> Routes
        {
            get { return _routes; }
            private set
            {
                _routes = value;
                RaisePropertyChanged();
            }
        }

        public List<IPassagePlanInfo> PassagePlans
        {
            get { return _passagePlans; }
            private set
            {
                _passagePlans = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The setter raises PropertyChanged only when the value really changes.
        /// </summary>
        public bool IsLoadingRoutes
        {
            get { return _isLoadingRoutes; }
            private set
            {
                if (_isLoadingRoutes == value)
                    return;
                _isLoadingRoutes = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoadingPassagePlans
        {
            get { return _isLoadingPassagePlans; }
            private set
            {
                if (_isLoadingPassagePlans == value)
                    return;
                _isLoadingPassagePlans = value;
                RaisePropertyChanged();
            }
        }
        #endregion
        /// <summary>
        /// Nulling both lists makes Update skip them until a load is started directly; the loading
        /// flags are not touched.
        /// </summary>
        public void Reset()
        {
            Routes = null;
            PassagePlans = null;
        }

        #region LOAD DATA
        /// <summary>
        /// IsLoadingRoutes guards against parallel loads: a call made while a load runs returns at
        /// once. On success the flag drops only after Routes has been assigned, so anyone watching
        /// the flag sees the new list; a failed load drops it too and leaves Routes as it was.
        /// </summary>
        public void UpdateRoutes()
        {
            if (IsLoadingRoutes)
                return;

            // Set on the calling thread before the task starts, so a second call made straight
            // after this one already sees the flag and returns.
            IsLoadingRoutes = true;

            Task task = new Task(() =>
            {
                try
                {
                    // Runs inside the task, so the PropertyChanged events for Routes and the flag
                    // are raised from there and not from the caller.
                    Routes = UserConfigurationManager.Instance.GetVesselRoutes(_vesselId);
                    IsLoadingRoutes = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[VesselRouteSubModel.UpdateRoutes.Task]", String.Empty, ex);
                    IsLoadingRoutes = false;
                }
            });
            task.Start();
        }

        /// <summary>
        /// Same guarded background load as UpdateRoutes, for passage plans, with
        /// IsLoadingPassagePlans as the guard; a failure is logged and leaves PassagePlans
        /// unchanged.
        /// </summary>
        public void UpdatePassagePlans()
        {
            if (IsLoadingPassagePlans)
                return;

            IsLoadingPassagePlans = true;

            Task task = new Task(() =>
            {
                try
                {
                    PassagePlans = UserConfigurationManager.Instance.GetVesselPassagePlans(_vesselId);
                    IsLoadingPassagePlans = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[VesselRouteSubModel.UpdatePassagePlans.Task]", String.Empty, ex);
                    IsLoadingPassagePlans = false;
                }
            });
            task.Start();
        }
        #endregion
        #region PAGE USER ACTIONS
        /// <summary>
        /// A non-null id activates that plan or route, and null deactivates the current one;
        /// VesselDetail.IsHasPassagePlanning picks between plans and routes. Returns the manager's
        /// result, false when nothing was attempted, and false on any exception.
        /// </summary>
        public bool SetActivePassagePlan(int? id)
        {
            try
            {
                bool res = false;
                // Without a VesselDetail nothing is attempted and res stays false.
                if (_vesselModel?.VesselDetail != null)
                {
                    if (_vesselModel.VesselDetail.IsHasPassagePlanning)
                    {
                        if (id.HasValue)
                        {
                            res = UserConfigurationManager.Instance.ActivatePassagePlanForVessel(_vesselId, id.Value);
                        }
                        else
                        {
                            // With a null id and no active item, or an active item with no
                            // PassagePlanId, nothing is deactivated and the result is false.
                            if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute != null)
                            {
                                if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.PassagePlanId != null)
                                {
                                    res = UserConfigurationManager.Instance.DeactivatePassagePlanForVessel(_vesselId, _vesselModel.VesselDetail.ActivePassagePlanOrRoute.PassagePlanId.Value);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (id.HasValue)
                        {
                            // Routes come negated beside passage plans (route 7 as -7), so route 7 is sent as 7.
                            res = UserConfigurationManager.Instance.ActivateRouteForVessel(_vesselId, id.Value * -1); //in DB routes saved by negative ids
                        }
                        else
                        {
                            // Only a plain route is deactivated here; an active item with a
                            // PassagePlanId is a plan and is left alone.
                            if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute?.Route != null)
                            {
                                if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.PassagePlanId == null)
                                {
                                    res = UserConfigurationManager.Instance.DeactivateRouteForVessel(_vesselId, _vesselModel.VesselDetail.ActivePassagePlanOrRoute.Route.ID);
                                }
                            }
                        }
                    }


                }

                // The active item on VesselDetail is refreshed only after a successful change, so
                // it follows the stored state.
                if (res)
                {
                    UserConfigurationManager.Instance.UpdateActivePassagePlanOrRoute(_vesselModel.VesselDetail);
                }
                return res;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the manager save fails; when a reload is started instead of an
        /// in-place patch, the result is still true.
        /// </summary>
        public bool SaveRoute(IRoute route, List<int> routeIds = null)
        {
            if (!UserConfigurationManager.Instance.SaveRoute(_vesselId, route, routeIds))
                return false;

            // Only an existing route (ID above 0) can be patched in place; a new route with ID 0
            // or below, or an unloaded list, leads to a full reload.
            if (0 < route.ID && Routes != null)
            {
                var index = Routes.FindIndex((r) =>
                {
                    if (r != null)
                        if (r.Route != null)
                            if (r.Route.ID == route.ID)
                                return true;
                    return false;
                });

                if (index != -1)
                {
                    // The entry is changed in place and the list reference stays the same, so
                    // Routes is announced by name below to make bindings refresh.
                    Routes[index].Route = route;
                    if (_vesselModel != null)
                        if (_vesselModel.VesselDetail?.ActivePassagePlanOrRoute != null)
                            if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.Route != null)
                                if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.PassagePlanId == null && _vesselModel.VesselDetail?.ActivePassagePlanOrRoute.Route.ID == route.ID)
                                {
                                    // When the saved route is the active plain route, the active
                                    // item is replaced so VesselDetail shows the saved data; for
                                    // example, active route 5 with no plan, saving route 5
                                    // installs ActivePassagePlanOrRouteModel(null, route).
                                    _vesselModel.VesselDetail.ActivePassagePlanOrRoute = new ActivePassagePlanOrRouteModel(null, route);
                                }
                    RaisePropertyChanged("Routes");
                }
                else
                {
                    // The route is not in the cached list, so the whole list is fetched again.
                    UpdateRoutes();
                }

            }
            else
            {
                UpdateRoutes();
            }

            return true;
        }

        /// <summary>
        /// On success removes every cached entry with that route id and clears the vessel's active
        /// item when it was this plain route. With Routes not loaded, only the manager delete runs;
        /// the manager's result is returned either way.
        /// </summary>
        public bool DeleteRoute(int routeId)
        {
            var res = UserConfigurationManager.Instance.DeleteRoute(routeId);

            if (res)
            {
                if (Routes != null)
                {
                    Routes.RemoveAll(r => r != null && r.Route != null && r.Route.ID == routeId);

                    if (_vesselModel != null)
                        if (_vesselModel.VesselDetail?.ActivePassagePlanOrRoute != null)
                            if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.Route != null)
                                if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.PassagePlanId == null)
                                    if (_vesselModel.VesselDetail.ActivePassagePlanOrRoute.Route.ID == routeId)
                                    {
                                        _vesselModel.VesselDetail.ActivePassagePlanOrRoute = null;
                                    }
                    
                    RaisePropertyChanged("Routes");
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the count of routes the manager reports as imported, or 0 when it returns null;
        /// Routes is not reloaded here.
        /// </summary>
        public int ImportRoutes(string fileName, byte[] data, out string errorMessage)
        {
            var res = UserConfigurationManager.Instance.ImportRoutes(_vesselId, fileName, data, out errorMessage);

            return res?.Count ?? 0;
        }

        /// <summary>
        /// Pass-through to the manager; this overload has the manager supply the file name, and the
        /// next one takes a format instead.
        /// </summary>
        public byte[] GetRouteExportData(int routeId, out string fileName)
        {
            return UserConfigurationManager.Instance.GetRouteExportData(routeId, out fileName);
        }

        public byte[] GetRouteExportData(int routeId, string format)
        {
            return UserConfigurationManager.Instance.GetRouteExportData(routeId, format);
        }

        /// <summary>
        /// A null result from the manager becomes an empty array, so callers can enumerate without
        /// a null check.
        /// </summary>
        public RouteExportFormatInfoViewModel[] GetExportFormatInfos()
        {
            var infos = UserConfigurationManager.Instance.GetRouteExportFormatInfos();
            if (infos == null)
                return new RouteExportFormatInfoViewModel[]{};
            return infos.ToArray();
        }

        public IPassagePlan GetPassagePlan(int passagePlanId)
        {
            return UserConfigurationManager.Instance.GetPassagePlan(passagePlanId);
        }

        #endregion

        #region HELPERS
        /// <summary>
        /// The handler is copied to a local so that a subscriber removed between the check and the
        /// call cannot make the call hit null; CallerMemberName fills in the calling setter's
        /// property name.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] String propertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
