/*
 * Reads and edits user objects, loads the fleet from the server, from generated test data or from
 * the offline transport, and answers per-vessel lookups by calling the online transport. Most
 * public methods return null, false or an empty list in offline mode, and also when the transport
 * call throws; the exception is logged. GetUserObjects builds the category tree from the data
 * layers, flattens it by layer id and attaches each object to its layer. The fleet loaders work on
 * background tasks, each guarded by its own loading flag, and report results through
 * RaiseFleetUpdated. Initialize clears the cached fleet state and resets two of those flags.
 */
namespace ZalroVan.Configurations
{
    using ZalroVan.UI.Models;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using ZalroVan.Auxiliary;
    using ZalroVan.BL;

    using ZalroVan.PortalService;
    using System.Threading.Tasks;
    using ZalroVan.BL.UserObjects;
    using ZalroVan.UI.Controls;
    // The dialog of the same name in UI.Controls is not meant here.
    using FleetFilter = ZalroVan.PortalService.FleetFilter;

    using ZalroVan.OnlineTransport;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
    using ZalroVan.BL.VesselsData;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
    using GeographyInfo = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.GeographyInfo;

    internal partial class UserConfigurationManager
    {
        /// <summary>
        /// LoadFleetFromServer checks this after fetching the fleet; while it is null, the fetched
        /// vessels are dropped and the fleet fields keep their earlier values.
        /// </summary>
        public ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.UserDetailsViewModel CurrentUser { get; private set; }

        #region user objects
        /// <summary>
        /// Returns the top-level categories with every readable object attached to its layer,
        /// wherever that layer sits in the tree. It returns null when offline, when there are no
        /// layers or no objects, or when an unexpected error occurs.
        /// </summary>
        public List<UserObjectCategoryModel> GetUserObjects()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                var dataLayers = OnlineTransportManager.Instance.CurrentTransport.GetDataLayers();
                if (dataLayers == null || dataLayers.Count <= 0)
                {
                    return null;
                }

                var objects = OnlineTransportManager.Instance.CurrentTransport.GetAllObjects();
                if (objects == null || objects.Count <= 0)
                {
                    return null;
                }

                List<UserObjectCategoryModel> retVal = dataLayers.Select(UserObjectCategoryModel.FromDataLayerInfo).ToList();
                // Maps each layer id, at any depth, to a category so each object needs only one
                // lookup. With duplicate ids the first one found wins, walking depth-first in
                // top-level order.
                Dictionary<int, UserObjectCategoryModel> flatCategories = new Dictionary<int, UserObjectCategoryModel>();
                // Assigned null first so the lambda can call itself recursively; C# will not let a
                // lambda capture a local before that local is definitely assigned.
                Action<UserObjectCategoryModel> processModel = null;
                processModel = (categoryModel) =>
                {
                    if (categoryModel != null)
                    {
                        int layerId = categoryModel.Id;
                        if (!flatCategories.ContainsKey(layerId))
                        {
                            flatCategories[layerId] = categoryModel;
                        }

                        if (categoryModel.SubCategoryModels != null)
                        {
                            foreach(var subCat in categoryModel.SubCategoryModels)
                            {
                                processModel(subCat);
                            }
                        }
                    }
                };

                foreach (var model in retVal)
                {
                    processModel(model);
                }

                // Each object gets its own try, so a bad object is logged and skipped and the rest
                // are still returned.
                foreach (var dataLayerInfo in objects)
                {
                    try
                    {
                        DataLayerObjectInfoViewModel userObject = dataLayerInfo;
                        UserObjectCategoryModel cat;
                        // A missing LayerId becomes 0 here, so the object resolves only if a layer
                        // with id 0 exists; otherwise the throw below sends it to the log.
                        if (!flatCategories.TryGetValue(userObject.LayerId.GetValueOrDefault(), out cat))
                        {
                            throw new Exception(string.Format("Failed to find layer {0}", userObject.LayerId));
                        }

                        // A null model skips the object without logging anything.
                        var objectModel = UserObjectModel.FromUserObject(userObject, cat);
                        if (objectModel == null)
                        {
                            continue;
                        }

                        cat.UserObjects.Add(objectModel);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Logger.LoggingType.Error,"[UserConfigurationManager.GetUserObjects]",string.Format("Failed to read user object with id {0}", dataLayerInfo.Id),ex);
                    }
                }

                return retVal;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetUserObjects]", "Failed to get user objects", ex);
                return null;
            }
        }

        /// <summary>
        /// Looks for geometry in three places, in this order: a cached UserObject, a cached API
        /// object, then the transport. The caller's update time acts as a version stamp. For
        /// example, if the cache holds the object stamped 10:00 and the caller passes 10:05, both
        /// cached forms are ignored and the object is fetched again.
        /// </summary>
        public GeographyInfo GetUserObjectGeographyInfo(int userObjectId, DateTime userObjectUpdateTime)
        {
            try
            {
                var fileCache = CurrentConfiguration.Instance.GlobalCache;
                // One key, the id as a string, may hold either a UserObject or a
                // DataLayerObjectInfoViewModel; the two casts below work out which one it is.
                var cachedUserObject = fileCache.Get(userObjectId.ToString());
                var userObject = cachedUserObject as UserObject;
                
                // A cached UserObject counts only when its stamp matches exactly and it has
                // non-empty geometry data.
                if (userObject != null && userObject.UpdateTime == userObjectUpdateTime)
                {
                    if (userObject.GeographyInfo?.Data != null && userObject.GeographyInfo.Data.Length > 0)
                    {
                        // Builds a new GeographyInfo from the UserObject's data, casting its
                        // format to a nullable int.
                        return new GeographyInfo()
                        {
                            Data = userObject.GeographyInfo.Data,
                            Format = (int?)userObject.GeographyInfo?.Format,
                        };
                    }
                }

                //check cache
                DataLayerObjectInfoViewModel apiObject = null;
                var cachedApiObject = cachedUserObject as DataLayerObjectInfoViewModel;
                if (cachedApiObject != null)
                {
                    // A null UpdateTime becomes DateTime.MinValue, so it matches only a caller who
                    // passes that value.
                    if (cachedApiObject.UpdateTime.GetValueOrDefault() == userObjectUpdateTime)
                    {
                        apiObject = cachedApiObject;
                    }
                }

                // Reaches the transport when there is no cached API object, when the cached one is
                // stale, or when its geometry is empty.
                if (apiObject?.GeographyInfo?.Data == null || apiObject.GeographyInfo.Data.Length == 0)
                {
                    apiObject = OnlineTransportManager.Instance.CurrentTransport.GetDataObject(userObjectId);
                    if (apiObject == null)
                    {
                        // A null from the transport is turned into an exception so the catch below
                        // logs it and returns null.
                        throw new Exception(string.Format("Failed to get user object {0}", userObjectId));
                    }

                    // Stores the fetched object under the id with no expiry. A later call with the
                    // same update time can then be answered from the cache; freshness depends only
                    // on the stamp comparison above.
                    fileCache.Set(userObjectId.ToString(), apiObject, DateTimeOffset.MaxValue);
                }

                // This can still be null if the fetched object carries no geometry, so callers
                // must handle null even when no error was logged.
                return apiObject.GeographyInfo;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetUserObjectGeographyInfo]", "Failed to get user object's geography: ", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the transport's success flag and the id it reports. Offline or after an error,
        /// the method returns false with id 0.
        /// </summary>
        public bool SaveUserObject(UserObjectModel userObjectModel, out int id)
        {
            try
            {
                // Assigning the out parameter first makes sure it is set on every path, including
                // the offline return.
                id = 0;

                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                // Converts the UI model into the business-layer object that the transport accepts.
                var userObject = ZalroVan.BL.UserObjects.UserObjectModel.GetUserObject(userObjectModel);
                return OnlineTransportManager.Instance.CurrentTransport.UpdateDataObject(userObject, out id);
                
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SaveUserObject]", "Failed to save user object", ex);
                id = 0;
                return false;
            }
        }

        /// <summary>
        /// Null comes back both offline and after a logged failure, so null alone does not tell
        /// callers which case happened.
        /// </summary>
        public PermissionsOnDataObject GetUserObjectPermissions(int objectId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetDataObjectPermissions(objectId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetUserObjectPermissions]", "Failed to get user object permissions", ex);
                return null;
            }
        }

        /// <summary>
        /// Offline mode and thrown errors both give false, the same as a refusal reported by the
        /// transport.
        /// </summary>
        public bool SetUserObjectPermissions(int userObjectId, PermissionsOnDataObject permissions)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.UpdateDataObjectPermissions(userObjectId, permissions);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetUserObjectPermissions]", "Failed to set user object permissions", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the transport's result for the delete; offline or on error it returns false and
        /// logs the id.
        /// </summary>
        public bool DeleteUserObject(int userObjectId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }
                return OnlineTransportManager.Instance.CurrentTransport.DeleteDataObject(userObjectId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.DeleteUserObject]", string.Format("Failed to delete user object {0}", userObjectId), ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Clears the cached fleet, notification settings and root customer, and resets the server
        /// and test loading flags, so the next load starts from nothing.
        /// </summary>
        public void Initialize()
        {
            _vessels = null;
            _notificationConfiguration = null;
            _rootCustomer = null;
            _isLoadingDataFromServer = false;
            _isLoadingTestData = false;

        }

        /// <summary>
        /// Translates the filter into GetFleet's two optional arguments. With Customer, filterValue
        /// goes in as the customer id; with Status, it is cast to VesselStatusEnum; any other
        /// filter sends both as null. For example, (Status, 3) calls GetFleet(null,
        /// (VesselStatusEnum)3).
        /// </summary>
        private void LoadFleetFromServer(FleetFilter fleetFilter = FleetFilter.None, int filterValue = 0)
        {
            // Check-then-set guard: a call made while a load is running returns at once and is not
            // queued.
            if (_isLoadingDataFromServer)
            {
                return;
            }

            _isLoadingDataFromServer = true;

            // The first stage fetches the fleet and builds the vessel models and the customer
            // tree. The continuation runs whatever this stage's outcome, then adds extra data to
            // the vessels and raises the events.
            Task.Run(() =>
            {
                var basicTransport = OnlineTransportManager.Instance.CurrentTransport;

                //all vessels data
                IList<VesselBaseDataViewModel> vessels = basicTransport.GetFleet(
                    fleetFilter == FleetFilter.Customer ? filterValue : (int?)null,
                    fleetFilter == FleetFilter.Status ? (VesselStatusEnum?)filterValue : null);

                // Returning here still lets the continuation run, so FleetUpdated fires with
                // whatever _vessels and _rootCustomer already held, for example null after
                // Initialize.
                if (CurrentUser == null)
                {
                    return;
                }

                // A null fleet becomes an empty list and an empty root customer, so subscribers
                // receive objects that are not null.
                if (vessels == null)
                {
                    _vessels = new List<VesselModel>();
                    _rootCustomer = new FleetCustomerViewModel();
                    _rootCustomer.FixSubItems();
                    return;
                }

                _vessels = new List<VesselModel>(vessels.Select((vessel) => 
                new VesselModel(vessel, null)));

                var customers = OnlineTransportManager.Instance.CurrentTransport.GetCustomers();

                // FleetFilterType, not the fleetFilter argument, chooses which tree builder runs;
                // both builders get the raw vessel list and the customers.
                if (FleetFilterType == FleetFilter.All)
                {
                    _rootCustomer = ConstructAllCustomerTree(vessels, customers);
                }
                else
                {
                    _rootCustomer = ConstructCustomerTree(vessels, customers);
                }
            }).ContinueWith((t) =>
            {
                try
                {
                    // Turns a faulted or cancelled first stage into an exception, so every failure
                    // reaches the one catch that logs it and raises FleetUpdatedFailed.
                    if (t.IsFaulted)
                    {
                        Exception ex = t.Exception;
                        // Unwraps nested AggregateExceptions down to the innermost cause, so that
                        // cause is what gets logged. For example,
                        // Aggregate(Aggregate(InvalidOperation)) becomes InvalidOperation.
                        while (ex is AggregateException && ex.InnerException != null)
                        {
                            ex = ex.InnerException;
                        }

                        if (ex != null)
                        {
                            throw ex;
                        }
                    }
                    else if (t.IsCanceled)
                    {
                        throw new Exception("LoadFleetFromServer.Task was cancelled");
                    }
                    else if (!t.IsCompleted)
                    {
                        throw new Exception("LoadFleetFromServer.Task was not completed");
                    }
                    else
                    {
                        // The extra vessel data is requested only when there are vessels; an empty
                        // fleet goes straight to the finally block.
                        if (_vessels != null && _vessels.Count > 0)
                        {
                            // Vessels with no data are left out; a missing Id becomes 0.
                            int[] vesselIds = _vessels.Where(v => null != v.Vessel).Select(x => x.Vessel.Id.GetValueOrDefault()).ToArray();
                            // ToDictionary throws on a duplicate id, including two vessels whose
                            // missing ids both become 0; the catch below turns that into
                            // FleetUpdatedFailed. The four tasks read this map at the same time,
                            // and each one writes a different vessel property.
                            var helperDictionary = new ConcurrentDictionary<int,VesselBaseDataViewModel>(_vessels.Where(v => null != v.Vessel).ToDictionary(v => v.Vessel.Id.GetValueOrDefault(), v => v.Vessel));
                            // Blocks this continuation until all four requests finish. If any of
                            // them throws, WaitAll throws an AggregateException, which is caught
                            // below; data already written by the other tasks stays on the vessels.
                            Task.WaitAll(new[]
                            {
                                Task.Run(() =>
                                {
                                    var speedRangeInfos = OnlineTransportManager.Instance.CurrentTransport.GetSpeedRangeInfosForVessels(vesselIds);
                                    if (speedRangeInfos != null && speedRangeInfos.Count > 0)
                                    {
                                        foreach (var speedInfo in speedRangeInfos)
                                        {
                                            if (speedInfo == null)
                                            {
                                                continue;
                                            }

                                            if (!speedInfo.VesselId.HasValue)
                                            {
                                                continue;
                                            }

                                            // Speed ranges for vessels not in the loaded fleet are
                                            // ignored.
                                            if (helperDictionary.ContainsKey(speedInfo.VesselId.Value))
                                            {
                                                helperDictionary[speedInfo.VesselId.Value].SpeedRangeInfo = new
                                                    SpeedRangeInfoModel(speedInfo);
                                            }
                                        }
                                    }
                                }),

                                Task.Run(() =>
                                {
                                    var latestPositions = OnlineTransportManager.Instance.CurrentTransport.GetLatestPositionsForVessels(vesselIds);
                                    if (latestPositions != null && latestPositions.Count > 0)
                                    {
                                        foreach (var latestPosition in latestPositions)
                                        {
                                            if (latestPosition == null)
                                            {
                                                continue;
                                            }

                                            if (!latestPosition.VesselId.HasValue)
                                            {
                                                continue;
                                            }

                                            if (helperDictionary.ContainsKey(latestPosition.VesselId.Value))
                                            {
                                                // Overwrites each matched vessel's position with the
                                                // latest one the server reports.
                                                helperDictionary[latestPosition.VesselId.Value].Position = latestPosition.Position;
                                            }
                                        }
                                    }
                                }),

                                Task.Run(()=>{
                                    var favoriteIds = OnlineTransportManager.Instance.CurrentTransport.GetFavoriteVesselIds();
                                    if (favoriteIds != null && favoriteIds.Count > 0)
                                    {
                                        foreach (var vesselId in favoriteIds)
                                        {
                                            if (helperDictionary.ContainsKey(vesselId))
                                            {
                                                // Only sets the flag to true; a vessel missing from
                                                // the favourites list keeps the value it was created
                                                // with.
                                                helperDictionary[vesselId].IsFavorite = true;
                                            }
                                        }
                                    }
                                }),

                                Task.Run(()=>{
                                    // Permissions come back as a map keyed by the enum name as a
                                    // string. Each early return below leaves CanViewFinanceInfo
                                    // untouched on every vessel.
                                    var userPermissionsOnFleet = OnlineTransportManager.Instance.CurrentTransport.GetUserPermissionsOnFleet();
                                    if (userPermissionsOnFleet == null)
                                    {
                                        return;
                                    }

                                    if (userPermissionsOnFleet.Permissions == null)
                                    {
                                        return;
                                    }

                                    if (!userPermissionsOnFleet.Permissions.ContainsKey(FleetPermissionsKeysEnum.CanViewFinanceInfo.ToString()))
                                    {
                                        return;
                                    }

                                    IList<int?> idsWithFinanceInfoAccess = userPermissionsOnFleet.Permissions[FleetPermissionsKeysEnum.CanViewFinanceInfo.ToString()];
                                    if (idsWithFinanceInfoAccess == null)
                                    {
                                        return;
                                    }

                                    // Null ids and ids outside the loaded fleet are skipped.
                                    foreach(int? id in idsWithFinanceInfoAccess)
                                    {
                                        if (id.HasValue && helperDictionary.ContainsKey(id.Value))
                                        {
                                            helperDictionary[id.Value].CanViewFinanceInfo = true;
                                        }
                                    }

                                })
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure FleetUpdatedFailed is raised, and then the finally block also
                    // raises FleetUpdated, in that order.
                    Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.LoadFleetFromServer.Task]", string.Empty, ex);
                    RaiseFleetUpdatedFailed(_vessels, _rootCustomer);
                }
                finally
                {
                    // Cleared in finally, after success or failure, and before FleetUpdated is
                    // raised, so an event handler can start a new load.
                    _isLoadingDataFromServer = false;
                    RaiseFleetUpdated(_vessels, _rootCustomer);
                }
            });
        }

        #region establish authorization

        /// <summary>
        /// Calls FixTypes on each group; a null sequence does nothing.
        /// </summary>
        private void EstablishGroups(IEnumerable<GroupInfo> groups)
        {
            if (groups == null)
            {
                return;
            }

            foreach (GroupInfo group in groups)
            {
                group.FixTypes();
            }
        }

        /// <summary>
        /// Same as EstablishGroups, but for the view-model form of the groups.
        /// </summary>
        private void EstablishGroupViewModels(IEnumerable<GroupInfoViewModel> groups)
        {
            if (groups == null)
            {
                return;
            }

            foreach (GroupInfoViewModel group in groups)
            {
                group.FixTypes();
            }
        }
        #endregion

        /// <summary>
        /// Load testing data
        /// </summary>
        private void LoadTestFleet()
        {
            // Same check-then-set guard as the server load, using its own flag.
            if (_isLoadingTestData)
            {
                return;
            }

            _isLoadingTestData = true;

            // The task is created unstarted and started below, so the work runs off the calling
            // thread.
            Task taskLoadFleet = new Task(new Action(() =>
            {
                try
                {
                    _rootCustomer = new FleetCustomerViewModel();
                    _rootCustomer.Vessels.AddRange(VesselsTestGenerator.GenerateVessels());

                    _isLoadingTestData = false;
                    // Generated vessels go only into the root customer's vessel list; _vessels is
                    // passed on unchanged.
                    RaiseFleetUpdated(_vessels, _rootCustomer);
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.LoadTestFleet.Task]", string.Empty, ex);
                }
            }));
            taskLoadFleet.Start();
        }

        /// <summary>
        /// Loads the single vessel known to the offline transport on a background task, guarded by
        /// its own flag.
        /// </summary>
        private void LoadOfflineFleet()
        {
            if (_isLoadingOfflineData)
            {
                return;
            }

            _isLoadingOfflineData = true;

            Task taskLoadOfflineVessels = new Task(new Action(() =>
            {
                try
                {
                    _rootCustomer = new FleetCustomerViewModel();
                    //load the vessels
                    VesselDetail2 vesselDetail2 = OfflineTransport.OfflineTransportManager.Instance.CurrentTransport.GetVesselDetails();
                    // When details are available, both the vessel list and the customer tree are
                    // built from one view model, so each holds exactly one vessel.
                    if (null != vesselDetail2)
                    {
                        VesselDetailsViewModel vesselDetailsViewModel = new VesselDetailsViewModel(vesselDetail2);
                        _vessels = new List<VesselModel>() { new VesselModel(vesselDetailsViewModel, null) };

                        _rootCustomer.Vessels.Add(new FleetVesselViewModel(vesselDetailsViewModel, null));
                        _rootCustomer.FixSubItems();
                    }
                    else
                    {
                        // With no details the list is empty, the tree has no vessels and an error
                        // dialog is shown; FleetUpdated is still raised below.
                        _vessels = new List<VesselModel>();
                        MessageBoxEx.ShowDialog("Failed to load vessel info","Error",MessageBoxEx.MessageBoxExButton.Ok,MessageBoxEx.IconType.Error);
                    }

                    // Here the event is raised before the flag is cleared, the reverse of the
                    // server load's order.
                    RaiseFleetUpdated(_vessels, _rootCustomer);
                    _isLoadingOfflineData = false;
                }
                catch (Exception ex)
                {
                    // On error the flag is cleared and FleetUpdated is raised with whatever the
                    // fields held when the exception happened.
                    Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.LoadOfflineFleet.Task]", string.Empty, ex);
                    _isLoadingOfflineData = false;
                    RaiseFleetUpdated(_vessels, _rootCustomer);
                }
            }));
            taskLoadOfflineVessels.Start();

        }

        /// <summary>
        /// Offline this returns an empty list rather than null, unlike the lookups below; a failure
        /// still returns null.
        /// </summary>
        public IList<EcdisViewModel> GetEcdisInfos(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return new List<EcdisViewModel>();
                }
                
                return OnlineTransportManager.Instance.CurrentTransport.GetVesselEcdises(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetEcdisInfos]", string.Empty, ex);
                return null;
            }
        }

        /// <summary>
        /// Passes the vessel id and the from/to range straight to the transport; null offline or on
        /// failure.
        /// </summary>
        public NavSyncNavBoxInfoViewModel GetNavSyncNavBoxInformation(int vesselId, DateTime from, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselNavSyncNavBoxInfo(vesselId, from, to);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetNavSyncNavBoxInformation]", string.Empty, ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the transport's invoice list; null offline or on failure, so callers cannot tell
        /// those cases from no data by the null alone.
        /// </summary>
        public IList<InvoiceInfoViewModel> GetInvoices(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselInvoices(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetInvoices]", string.Empty, ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the transport's cost list; null offline or on failure.
        /// </summary>
        public IList<CostYearViewModel> GetCosts(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselCosts(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetCosts]", string.Empty, ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the transport's shipment list; null offline or on failure.
        /// </summary>
        public IList<ShipmentViewModel> GetVesselShipments(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselShipments(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselShipments]", string.Empty, ex);
                return null;
            }
        }

        /// <summary>
        /// False means offline, a failed call, or a refusal from the transport; the three cases
        /// look the same to the caller.
        /// </summary>
        public bool MarkShipmentAsOnBoard(int vesselId, int shipmentId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.MarkShipmentAsOnBoard(vesselId, shipmentId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.MarkShipmentAsOnBoard]", string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the transport's key info for the vessel; null offline or on failure.
        /// </summary>
        public AdpKeysInfoViewModel GetAdpKeysInfo(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselAdpKeysInfo(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetAdpKeysInfo]", string.Empty, ex);
                return null;
            }
        }

    }
}
