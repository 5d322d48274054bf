using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models.ProductsSubscriptions;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using MapControl;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Vessel ViewModel class. Contains all informatio about vessel that should be displayed on Vessel controll
    /// </summary>
    internal class VesselViewModel : ModuleActivatorDeactivator 
    {
        #region Strings

        /// <summary>
        /// Sync message (NavBox)
        /// </summary>
        private static string _navboxAutoUpdateOnSyncMessage = "* You have made offline changes that require synchronization to the server. Request for data update is sent automatically to the server.";

        private static string _navboxAutoUpdateOffSyncMessage = "* You have made offline changes that require synchronization to the server. To send an update request go to 'Reports/NavBox' and click 'Update charts on the NavBox'";

        /// <summary>
        /// Sync message (NavStick)
        /// </summary>
        private static string _navstickSyncMessage = "* You have made offline changes that require synchronization to the server. Please remember to update your NavStick using NavSync when you are done making changes.";

        #endregion

        VesselModel _vesselModel;
        bool _isLoadingVesselData;
        bool _isShowImoNumber=false;
        bool _isReloadingNeeded;

        private readonly ModuleActivatorDeactivator[] _moduleActivatorDeactivators;

        /// <summary>
        /// Nine entries, one per category, in the order used by DeactivateActivatedSubModel: 0
        /// reports, 1 products, 2 op area, 3 ordering, 4 paper products, 5 routes, 6 weather op
        /// area, 7 additional info, 8 subscriptions.
        /// </summary>
        private readonly ObservableCollection<bool> _vesselCategoriesCheckStates = new ObservableCollection<bool> { false, false, false, false, false, false, false, false, false};
        
        /// <summary>
        /// Hours threshold for VesselRefresh: a window that ended fewer whole hours ago is only
        /// moved to now and not reloaded there.
        /// </summary>
        int _hourDiff = 2;

        /// <summary>
        /// Storage for information about data availability in datepickers
        /// </summary>
        private DateTime _vesselDataMinAvailableDate;
        private DateTime _vesselDataMaxAvailableDate;

        /// <summary>
        /// Current period of time that should be reflected in reports/operational area. 
        /// Start and end of displayed time diapason
        /// </summary>
        private DateTime _vesselDataTimeMin;
        private DateTime _vesselDataTimeMax;

        /// <summary>
        /// Stores period start and time end variables from previous vessel data update.
        /// </summary>
        private DateTime? _previousPeriodStart;
        private DateTime? _previousPeriodEnd;

        /// <summary>
        /// Indicates changes in starting and ending dates of period are local. Do not update vessel data in this case.
        /// </summary>
        private bool _isLocalChanges;

        /// <summary>
        /// Periodic update of dates available in datepickers
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// Text of message about unsynchronized local changes.
        /// Non-empty only for Offline mode.
        /// </summary>
        private string _synchronizationChangesToServerMessage;

        /// <summary>
        /// Main constructor for VesselViewModel
        /// </summary>
        /// <param name="vesselModel"></param>
        public VesselViewModel(VesselModel vesselModel)
        {
            _vesselModel = vesselModel;

            VesselReportsSubViewModel = new VesselReportsSubViewModel(this);
            VesselOpAreaSubViewModel = new VesselOpAreaSubViewModel(this);
            VesselOrderingSubViewModel = new VesselOrderingSubViewModel(this);
            VesselPaperProductsSubViewModel = new VesselPaperProductsSubViewModel(this);
            VesselRoutesSubViewModel = new VesselRoutesSubViewModel(this);
            VesselProductsSubViewModel = new VesselProductsSubViewModel(this);
            VesselWeatherOpAreaSubViewModel = new VesselWeatherOpAreaSubViewModel(this);
            VesselAdditionalInfoSubViewModel = new VesselAdditionalInfoSubViewModel(this);
            VesselSubscriptionForProductsServicesSubViewModel = new VesselSubscriptionForProductsServicesSubViewModel(this);
            VesselRefreshCommand = new DelegateCommand(VesselRefresh);
            SetFavoriteStateCommand = new DelegateCommand(SetVesselFavoriteState);
         
            _vesselCategoriesCheckStates.CollectionChanged += OnVesselCategoriesCheckStatesChanged;

            // Only index 0 is filled. The remaining slots stay null, so any use of this array must
            // handle null entries.
            _moduleActivatorDeactivators = new ModuleActivatorDeactivator[]
            {
                VesselReportsSubViewModel             //0
                , null                                //1
                , null                                //2
                , null                                //3
                , null                                //4
                , null                                //5
            };

            PropertyChanged += OnPropertyChanged;

            UpdateMinMaxAvaialbleDates();

            _timer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 10), IsEnabled = false };
            // A weak handler keeps the timer from holding this view model alive.
            WeakEventManager<DispatcherTimer, EventArgs>.AddHandler(_timer, "Tick", (sender, args) =>
            {
                UpdateMinMaxAvaialbleDates();
            });

            _isShowImoNumber = CurrentConfiguration.Instance.SettingsToolsState.IsShowImoNumbers;
            // A weak handler on the shared settings object lets this view model be collected. Only
            // the IsShowImoNumbers change is copied.
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) =>
            {
                if ("IsShowImoNumbers" != args.PropertyName)
                    return;
                IsShowImoNumber = CurrentConfiguration.Instance.SettingsToolsState.IsShowImoNumbers;
            });

            // The window is set before UpdateValues and before any activation, so the first load
            // uses the default period.
            InitializeVesselDataPeriod();
            UpdateValues();

        }

        #region Public members

        /// <summary>
        /// Publishes an event after vessel data have been updated.
        /// </summary>
        public ICommand VesselDataUpdatedCommand { get; set; }

        /// <summary>
        /// Publishes command for refreshing of vessel
        /// </summary>
        public ICommand VesselRefreshCommand { get; set; }

        /// <summary>
        /// Publishes command for displaying of rectangular area on vessel map
        /// </summary>
        public ICommand ShowLocationRectCommand { get; set; }

        /// <summary>
        /// Publishes command to execute when initialization process fails.
        /// </summary>
        public ICommand InitializationFailedCommang { get; set; }

        /// <summary>
        /// Command to attach/detach vessel with favorites category
        /// </summary>
        public ICommand SetFavoriteStateCommand { get; set; }

        /// <summary>
        /// Flag indicating that process of loading of vessel data is in progress
        /// </summary>
        public bool IsLoadingVesselData
        {
            get { return _isLoadingVesselData; }
            set
            {
                if (_isLoadingVesselData != value)
                {
                    _isLoadingVesselData = value;
                    RaisePropertyChanged("IsLoadingVesselData");
                }
            }
        }

        /// <summary>
        /// Determines, which identifier will be shown on all views: ID or IMO number
        /// </summary>
        public bool IsShowImoNumber
        {
            get { return _isShowImoNumber; }
            set
            {
                if (_isShowImoNumber != value)
                {
                    _isShowImoNumber = value;
                    RaisePropertyChanged("IsShowImoNumber");
                }
            }
        }

        /// <summary>
        /// Flag indicating, that period of time can be changed on reports
        /// </summary>
        public bool IsTimeRangeChangeable 
        {
            // Offline data cannot be re-queried, so the time range is fixed in offline mode.
            get { return CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.Offline; }
        }

        /// <summary>
        /// Update and access vessel model
        /// </summary>
        public VesselModel VesselModel 
        {
            get { return _vesselModel; }
            private set
            {
                // Remove handler from previous instance, add handler for new instance
                if (_vesselModel != null)
                {
                    _vesselModel.PropertyChanged -= OnModelPropertyChanged;

                    // If previous vessel model didn't have details, then reset categories selection
                    if (_vesselModel.VesselDetail == null)
                    {
                        VesselCategoriesCheckStates[0] = true;
                        VesselReportsSubViewModel.Activate();
                    }
                }

                _vesselModel = value;

                if (_vesselModel != null)
                {
                    _vesselModel.PropertyChanged += OnModelPropertyChanged;
                }
                RaisePropertyChanged("VesselModel");
            }
        }

        /// <summary>
        /// Minimal date that is available in datepicker
        /// </summary>
        public DateTime VesselDataMinAvailableDate 
        { 
            get { return _vesselDataMinAvailableDate; } 
            private set
            {
                if (_vesselDataMinAvailableDate != value)
                {
                    _vesselDataMinAvailableDate = value;
                    RaisePropertyChanged("VesselDataMinAvailableDate");
                }
            }
        }

        /// <summary>
        /// Maimal date that is available in datepicker
        /// </summary>
        public DateTime VesselDataMaxAvailableDate { get { return _vesselDataMaxAvailableDate; }
            private set
            {
                if (_vesselDataMaxAvailableDate != value)
                {
                    _vesselDataMaxAvailableDate = value;
                    RaisePropertyChanged("VesselDataMaxAvailableDate");
                }
            }
        }

        public DateTime VesselDataTimeMin 
        { 
            get { return _vesselDataTimeMin; }
            set
            {
                if (_vesselDataTimeMin != value)
                {
                    _vesselDataTimeMin = value;
                    RaisePropertyChanged("VesselDataTimeMin");                    
                    // Every real change of either end starts a load. Code that sets both ends must
                    // raise _isLocalChanges, or it triggers two loads.
                    if (!_isLocalChanges)
                        UpdateVesselData();
                }
            }
        }

        public DateTime VesselDataTimeMax 
        { 
            get { return _vesselDataTimeMax; }
            set
            {
                if (_vesselDataTimeMax != value)
                {
                    _vesselDataTimeMax = value;
                    RaisePropertyChanged("VesselDataTimeMax");                    
                    if (!_isLocalChanges)
                        UpdateVesselData();
                }
            }
        }

        /// <summary>
        /// Contains text of message about unsynchronized local changes,
        /// or is empty, if no unsynchronzied changes exist.
        /// </summary>
        public string SynchronizationChangesToServerMessage 
        { 
            get { return _synchronizationChangesToServerMessage; }
            private set
            {
                _synchronizationChangesToServerMessage = value;
                RaisePropertyChanged("SynchronizationChangesToServerMessage");
            }
        }

        /// <summary>
        /// Reports sub view model
        /// </summary>
        public VesselReportsSubViewModel VesselReportsSubViewModel { get; private set; }
        
        /// <summary>
        /// Operational area subview model
        /// </summary>
        public VesselOpAreaSubViewModel VesselOpAreaSubViewModel { get; private set; }

        /// <summary>
        /// Weather operational area subview model
        /// </summary>
        public VesselWeatherOpAreaSubViewModel VesselWeatherOpAreaSubViewModel { get; private set; }

        /// <summary>
        /// Publications subview model
        /// </summary>
        public VesselOrderingSubViewModel VesselOrderingSubViewModel { get; private set; }

        /// <summary>
        /// Paper products sub view model
        /// </summary>
        public VesselPaperProductsSubViewModel VesselPaperProductsSubViewModel { get; private set; }

        /// <summary>
        /// Routes sub view model
        /// </summary>
        public VesselRoutesSubViewModel VesselRoutesSubViewModel { get; private set; }

        /// <summary>
        /// Products sub view model
        /// </summary>
        public VesselProductsSubViewModel VesselProductsSubViewModel { get; private set; }

        /// <summary>
        /// Additional info subview model
        /// </summary>
        public VesselAdditionalInfoSubViewModel VesselAdditionalInfoSubViewModel { get; private set; }

        /// <summary>
        /// Services and products subscriptions subview model
        /// </summary>
        public VesselSubscriptionForProductsServicesSubViewModel VesselSubscriptionForProductsServicesSubViewModel { get; private set; }

        /// <summary>
        /// Is update data toolbar button enabled 
        /// </summary>
        public bool IsUpdateDataEnable 
        {
            get { return CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.Offline; }
        }

        /// <summary>
        /// Indicates that paper charts are available
        /// </summary>
        public bool IsPaperChartsAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates that routes are available
        /// </summary>
        public bool IsRoutesAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// List of check states corresponding to vessel categories
        /// This list can consistc of only one element set to true to provide single element selection in list.
        /// </summary>
        public ObservableCollection<bool> VesselCategoriesCheckStates 
        { 
            get 
            { 
                return _vesselCategoriesCheckStates; 
            }
        }
        #endregion

        #region Private and protected members

        /// <summary>
        /// Makes own activation routine. Is called inside of Activate() mothod, which provide thread-safety, reactivation.
        /// </summary>
        protected override void ActivateInternal()
        {  
            // Load data for vessel.
            UpdateVesselData();
            // The timer refreshes the datepicker limits every 10 seconds while active, so the
            // maximum date follows the current time.
            _timer.IsEnabled = true;
        }

        /// <summary>
        /// Makes own deactivation routine. Is called inside of Deactivate() mothod, which provide thread-safety, reactivation.
        /// </summary>
        /// <param name="postDeactivationAction"></param>
        protected override bool DeactivateInternal(Action postDeactivationAction,out Action reactivationAction)
        {
            // The timer is stopped only if the active sub view model agreed to deactivate. On
            // refusal the view stays active and keeps refreshing the date limits.
            bool isDeactivationSucceeded = DeactivateActivatedSubModel(postDeactivationAction, out reactivationAction);
            if (!isDeactivationSucceeded)
            {
                return false;
            }
            _timer.IsEnabled = false;
            return true;
        }

        /// <summary>
        /// Refreshes veseel data
        /// </summary>
        /// <param name="parameter">The additional parameter for command sender</param>
        private void VesselRefresh(object parameter)
        {
            try
            {
                // Both sides are converted to UTC so that a local and a UTC time compare
                // correctly.
                var timeSpan = (DateTime.Now.ToUniversalTime() - VesselDataTimeMax.ToUniversalTime());
                // The sub view models are marked for lazy update on every refresh, whichever
                // branch follows.
                VesselPaperProductsSubViewModel.LazyUpdate();
                VesselRoutesSubViewModel.LazyUpdate();
                VesselOrderingSubViewModel.LazyUpdate();
                VesselAdditionalInfoSubViewModel.LazyUpdate();
                VesselSubscriptionForProductsServicesSubViewModel.LazyUpdate();
                VesselProductsSubViewModel.LazyUpdate();
                //If has kept track for less, than hourDiff, just move the end of the period to now
                if (((int)timeSpan.TotalHours) < _hourDiff)
                {
                    // The available maximum is raised first, so the new end is not beyond the
                    // datepicker's range.
                    VesselDataMaxAvailableDate = DateTime.UtcNow;
                    VesselDataTimeMax = DateTime.UtcNow;
                    return;
                }

                UpdateVesselData();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[VesselViewModel.VesselRefresh]", string.Empty, ex);
            }
        }

        #region Binding management routines

        /// <summary>
        /// Deactivates the first activated submodel.
        /// </summary>
        /// <returns>true, if deactivated of submodel was performed without problems or there is no activated submodel.
        /// false, if deactivation of submodel was failed
        /// If function has returned false, then display process of dectivation has failed</returns>
        private bool DeactivateActivatedSubModel(Action postDeactivationAction, out Action reactivationAction)
        {
            // The checks run in index order and only the first set state is deactivated. This
            // relies on at most one state being true.
            if (_vesselCategoriesCheckStates[0])
            {
                return VesselReportsSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[1])
            {
                return VesselProductsSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[2])
            {
                return VesselOpAreaSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[3])
            {
                return VesselOrderingSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[4])
            {
                return VesselPaperProductsSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[5])
            {
                return VesselRoutesSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[6])
            {
                return VesselWeatherOpAreaSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[7])
            {
                return VesselAdditionalInfoSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }
            if (_vesselCategoriesCheckStates[8])
            {
                return VesselSubscriptionForProductsServicesSubViewModel.Deactivate(postDeactivationAction, out reactivationAction);
            }

            // With no category selected there is nothing to deactivate, which counts as success.
            reactivationAction = null;
            return true;
        }

        #endregion

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("VesselModel" == e.PropertyName)
            {
                UpdateMinMaxAvaialbleDates();
                UpdateValues();
            }
        }

        /// <summary>
        /// Updates values according to changes in vessel model.
        /// </summary>
        private void UpdateValues()
        {
            // Update synchronization message.
            if (CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline)
            {
                if (OfflineTransportManager.OfflineTransportType.NavBox == OfflineTransportManager.Instance.TransportType)
                {
                    // A NavBox that allows manual chart updates gets the message asking the user
                    // to update by hand. Otherwise, including when details are missing, it gets
                    // the automatic-update message.
                    SynchronizationChangesToServerMessage = _vesselModel?.VesselDetail != null && _vesselModel.VesselDetail.CanUpdateNavBoxManually
                                                                ? _navboxAutoUpdateOffSyncMessage
                                                                : _navboxAutoUpdateOnSyncMessage;
                }
                else
                {
                    SynchronizationChangesToServerMessage = _navstickSyncMessage;
                }
            }
        }

        /// <summary>
        /// Handles changes in _vesselCategoriesCheckStates collection
        /// </summary>
        /// <param name="sender">Changed collection</param>
        /// <param name="e">Details of change</param>
        private void OnVesselCategoriesCheckStatesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handles changes in currently taken vessel model
        /// </summary>
        /// <param name="sender">Changed Vessel model</param>
        /// <param name="e">Details of change</param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Propagate OnProperty change
            RaisePropertyChanged("VesselModel");
        }

        /// <summary>
        /// Updates MinMax values for datepickers
        /// </summary>        
        private void UpdateMinMaxAvaialbleDates()
        {
            // A missing StartDate gives DateTime.MinValue, which leaves the picker unbounded
            // below.
            VesselDataMinAvailableDate = _vesselModel.Vessel.StartDate.GetValueOrDefault();
            VesselDataMaxAvailableDate = DateTime.UtcNow.ToUniversalTime();
        }

        /// <summary>
        /// Initializes period of data requested for vessel data update.
        /// </summary>
        private void InitializeVesselDataPeriod()
        {
            // The window ends at the last position only when that position is more than a day old.
            // Otherwise it ends now, so a recently reported vessel shows up to the present.
            DateTime periodEndTime = VesselModel.Vessel.Position != null && VesselModel.Vessel.Position.TimeStamp.HasValue && VesselModel.Vessel.Position.TimeStamp.Value < DateTime.UtcNow.AddDays(-1) ? VesselModel.Vessel.Position.TimeStamp.Value : DateTime.UtcNow;
            
            // DefaultVesselTrackPeriod is added to the end, so it is expected to be negative. The
            // start is clamped so it is never before the vessel's StartDate. Example: period -3
            // days, end June 10, StartDate June 9 gives start June 9.
            DateTime periodStartTime = periodEndTime.Add(CurrentConfiguration.Instance.DefaultVesselTrackPeriod) < VesselModel.Vessel.StartDate.GetValueOrDefault()
                ? VesselModel.Vessel.StartDate.GetValueOrDefault()
                : periodEndTime.Add(CurrentConfiguration.Instance.DefaultVesselTrackPeriod);


            // The window is set with _isLocalChanges raised so that the two setters do not each
            // start a load. Without it the first setter would load with a half-updated window.
            _isLocalChanges = true;
            VesselDataTimeMin = periodStartTime;
            VesselDataTimeMax = periodEndTime;
            _isLocalChanges = false;
        }

        /// <summary>
        /// Update data for vessel
        /// </summary>

        public void UpdateVesselData(bool isTryToAdjustRightBorder = false, bool isUpdateSubModels = false)
        {
            // A vessel without an Id is queried as Id 0.
            int vesselId = VesselModel.Vessel.Id.GetValueOrDefault();
            DateTime periodStart = VesselDataTimeMin;
            DateTime periodEnd = VesselDataTimeMax;

            /*skip if date is wrong*/
            if (periodStart.Year < 10 || periodEnd.Year < 100)
            {
                return;
            }

            // A second request while loading is not run in parallel. It is turned into a reload
            // after the current one finishes.
            if (IsLoadingVesselData)
            {
                _isReloadingNeeded = true;
                return;
            }

            IsLoadingVesselData = true;
            // Only one load runs at a time. A request that arrives while loading only sets
            // _isReloadingNeeded, and the running task starts another load once its own result is
            // in, so the latest window is the one that gets applied.
            Task t = new Task(() =>
            {
                try
                {
                    // The query end can differ from periodEnd. Only periodEnd is stored as the
                    // previous period; the extra hour is never shown in the window.
                    DateTime dbRequestPeriodEnd = periodEnd;
                    // If we are close to the end of track point timespan, then extend track timespan to the current time and
                    // adjust end of track query to a point, that is ahead at 1 hour.
                    // This is necessary to check if newer trackpoints are available.
                    if (isTryToAdjustRightBorder && DateTime.UtcNow - periodEnd < new TimeSpan(12, 0, 0))
                    {
                        periodEnd = DateTime.UtcNow;
                        dbRequestPeriodEnd = DateTime.UtcNow.AddHours(1);
                    }

                    var vessel = UserConfigurationManager.Instance.GetVessel(vesselId, periodStart, dbRequestPeriodEnd);

                    // The loading flag is cleared before the reload check, because the recursive
                    // UpdateVesselData call would otherwise see IsLoadingVesselData still true and
                    // just set the flag again instead of loading.
                    IsLoadingVesselData = false;

                    // The result just fetched is thrown away when a reload was requested
                    // meanwhile, because it belongs to an older window. The reload happens only
                    // while activated; the flag is cleared either way so a later load is not
                    // skipped.
                    if (_isReloadingNeeded)
                    {
                        if (IsActivated)
                        {
                            UpdateVesselData(isTryToAdjustRightBorder, isUpdateSubModels);
                        }
                        _isReloadingNeeded = false;
                        return;
                    }

                    // Skip detail update, if vessel is not in activated state
                    if (!IsActivated)
                    {
                        return;
                    }

                    // If null - process error
                    if (vessel == null || vessel.VesselDetail == null)
                    {
                        // Set previous values of data period
                        if (_previousPeriodStart.HasValue && _previousPeriodEnd.HasValue)
                        {
                            // Restoring the last good window must not start another load, or a
                            // failing request would loop. _isLocalChanges suppresses the setters'
                            // loads.
                            _isLocalChanges = true;
                            VesselDataTimeMin = _previousPeriodStart.Value;
                            VesselDataTimeMax = _previousPeriodEnd.Value;
                            _isLocalChanges = false;
                            MessageBoxEx.ShowDialog("Failed to update vessel details", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }
                        else
                        {
                            // If previous value doesn't exist - notify about failed initialization
                            if (InitializationFailedCommang != null)
                            {
                                InitializationFailedCommang.Execute(null);
                            }

                            // A stored action whose vessel fails to open ends here too.
                            if (AutoStatesStorage.Instance.IsShowingAction)
                                Application.Current.Dispatcher.BeginInvoke(new Action(() => AutoStatesStorage.Instance.IsShowingAction = false));

                            MessageBoxEx.ShowDialog("Failed to load vessel details", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }
                        return;
                    }

                    // Remember previous values
                    _previousPeriodStart = periodStart;
                    _previousPeriodEnd = periodEnd;

                    // Update internal subviewmodels
                    if (VesselModel != null)
                    {
                        // The new model takes over state from the current one before it replaces
                        // it, so the sub view models keep their data across a reload.
                        vessel.UpdateFromPrevious(VesselModel);
                    }

                    // Update vessel model, if requested
                    if (isUpdateSubModels)
                    {
                        vessel.UpdateSubModels();
                    }

                    // Replacing the model raises "VesselModel", which through OnPropertyChanged
                    // also refreshes the date limits and the sync message.
                    VesselModel = vessel;

                    // Handle event
                    if (VesselDataUpdatedCommand != null)
                    {
                        // The last element of Track is used as the newest point. Nothing is
                        // published when the track is null or empty.
                        TrackPoint lastTrackPoint = vessel.VesselDetail != null && vessel.VesselDetail.Track != null && vessel.VesselDetail.Track.Length > 0 ? vessel.VesselDetail.Track[vessel.VesselDetail.Track.Length - 1] : null;
                        if (lastTrackPoint != null)
                        {
                            VesselDataUpdatedCommand.Execute(new Location(lastTrackPoint.Latitude.GetValueOrDefault(), lastTrackPoint.Longitude.GetValueOrDefault()));
                        }
                    }

                    if (VesselModel != null)
                    {
                        // If vessel IDs match in stored state argument and currently selected vessel - handle state
                        if (AutoStatesStorage.Instance.VesselId.GetValueOrDefault(0) == VesselModel.Vessel.Id.GetValueOrDefault())
                        {
                            // The stored order is applied only once; a previously used order
                            // parameter is ignored. The current category is deactivated first, and
                            // only on success is the selection switched to ordering (index 3).
                            var isOrderHandedOn = false;
                            if (AutoStatesStorage.Instance.OrderId.HasValue && !AutoStatesStorage.Instance.IsOrderParameterUsed)
                            {
                                if (DeactivateActivatedSubModel(null, out Action reactivationAction))
                                {
                                    for (int i = 0; i < VesselCategoriesCheckStates.Count; ++i)
                                    {
                                        // Exactly one category is set to true, keeping the
                                        // single-selection rule of VesselCategoriesCheckStates.
                                        VesselCategoriesCheckStates[i] = 3 == i;
                                    }
                                    RaisePropertyChanged("VesselCategoriesCheckStates");
                                    VesselOrderingSubViewModel.Activate();
                                    isOrderHandedOn = true;
                                }
                                else if(reactivationAction != null)
                                {
                                    reactivationAction();
                                }
                            }

                            // The stored action has been shown: the vessel is open, and an order is
                            // left to the ordering tab, which lets the UI go once the order is in its
                            // cart. Otherwise the UI locked for it is let go here (on the UI thread,
                            // where the lock was taken).
                            if (!isOrderHandedOn && AutoStatesStorage.Instance.IsShowingAction)
                                Application.Current.Dispatcher.BeginInvoke(new Action(() => AutoStatesStorage.Instance.IsShowingAction = false));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[VesselViewModel.UpdateVesselData.Task]", string.Empty, ex);
                    if (AutoStatesStorage.Instance.IsShowingAction)
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => AutoStatesStorage.Instance.IsShowingAction = false));
                }
            });
            t.Start();
        }
        
        /// <summary>
        /// Attachs/detaches vessel with Favorites category
        /// </summary>
        /// <param name="parameter">The additional parameter for command sender</param>
        private void SetVesselFavoriteState(object parameter)
        {
            // The loading flag also blocks data loads while the favourite state changes:
            // UpdateVesselData calls made now only request a reload.
            IsLoadingVesselData = true;
            Task t = new Task(() =>
            {
                try
                {
                    // Save current state
                    bool oldState = VesselModel.Vessel.IsFavorite;
     
                    // Set state
                    VesselModel.SetIsFavoriteState(!oldState);
                    return;
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The flag is cleared in finally, so a failed toggle does not leave the view
                    // loading.
                    IsLoadingVesselData = false;
                }
            });
            t.Start();
        }

        #endregion
    }
}
