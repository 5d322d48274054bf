/*
 * Keeps the signed-in user's display and fleet settings, loads the fleet and AIS targets, and
 * sends vessel commands, choosing the offline or online transport for each request. SetCurrentUser
 * loads _userConfiguration from UserConfigurationStorage, and the setting members below read that
 * object without a null check. Each setter writes one field and then saves the whole object back
 * to storage. UpdateFleet picks a test, offline or server source, and FleetUpdateTimer calls it
 * every 15 minutes through dispatcherTimer_Tick. GetVessel takes a vessel from the cached _vessels
 * list and adds details that it fetches in parallel, and it returns null when anything fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.BL.Routes;
using ZalroVan.BL.VesselsData;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ZalroVan.UI.Controls;
// The dialog of the same name in UI.Controls is not meant here.
using FleetFilter = ZalroVan.PortalService.FleetFilter;
using ZalroVan.UI.Models;
using Logger = ZalroVan.Auxiliary.Logger;

namespace ZalroVan.Configurations
{
	internal partial class UserConfigurationManager
	{
		#region private fields

		private NotificationConfigurationInfo _notificationConfiguration;

		/// <summary>
		/// GetFleet returns this list as it is, and GetVessel searches it. Null means no fleet is
		/// loaded, and Reset and SetCurrentUser (for a guest) set it back to null.
		/// </summary>
		private List<VesselModel> _vessels; // formatted vessels

	    /// <summary>
	    /// Once this is non-null, GetAisOverviewObjects returns it and does not load again. The
	    /// ordering is a deferred LINQ query, so the sort runs each time a caller enumerates it.
	    /// </summary>
	    private IEnumerable<TargetViewModel> _aisOverviewObjects;

        /// <summary>
        /// Stops GetAisOverviewObjects from starting a second background load while one is running.
        /// The finally block clears it even when the load fails.
        /// </summary>
        private bool _isLoadingAisOverview;

		private FleetCustomerViewModel _rootCustomer;

		private bool _isLoadingDataFromServer;

		private bool _isLoadingTestData;

		private bool _isLoadingOfflineData;

		/// <summary>
		/// A latch that lets the chart catalog reload run once per midnight hour (UTC). The first
		/// tick in hour 0 sets it, and the first tick in any other hour clears it.
		/// </summary>
		private bool _catalogFileUpdated;

		#endregion

		#region public events

		/// <summary>
		/// Occurs when vessels was updated.
		/// </summary>
		public event EventHandler<FleetInfo> FleetUpdated;

		/// <summary>
		/// Occurs when update fleet failed.
		/// </summary>
		public event EventHandler<FleetInfo> FleetUpdatedFailed;

        /// <summary>
        /// Occurs when AIS overview data was updated.
        /// </summary>
        public event EventHandler AisOverviewDataUpdated;

        #endregion

        #region constructors

        /// <summary>
		/// Instance of the current object.
		/// </summary>
		public static UserConfigurationManager Instance
		{
			get
			{
				return Manager;
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Each FleetUpdateTimer call creates a new timer, and this field holds the latest one;
		/// FleetUpdateTimerStop stops only the timer held here.
		/// </summary>
		private DispatcherTimer _dispatcherTimer;

		#endregion

		#region public methods

		/// <summary>
		/// Reset parameters to default state. 
		/// </summary>
		public void Reset()
		{
			// The AIS cache and _userConfiguration are not cleared, so the setting members go on
			// reading the last loaded configuration.
			_vessels = null;

			_notificationConfiguration = null;

            _rootCustomer = null;

		    _isLoadingDataFromServer = false;

		    _isLoadingTestData = false;
        }

        /// <summary>
        /// Set current user and user configurations
        /// </summary>
        public void SetCurrentUser(UserDetailsViewModel user)
        {
            Initialize();

            // The user is stored and passed to the storage before GetUserConfiguration is called
            // below.
            CurrentUser = user;

            UserConfigurationStorage.Instance.SetCurrentUser(user);

            // A null user, or an Id that is null or 0 (GetValueOrDefault turns null into 0),
            // counts as no user. The fleet is cleared, Aerial map mode is forced, and the method
            // returns before _userConfiguration is loaded, so that field keeps whatever it held
            // before.
            if (user == null || user.Id.GetValueOrDefault() == 0)
            {
                _vessels = null;
                CurrentConfiguration.Instance.MapModeType = MapModeType.Aerial;
                return;
            }

            _userConfiguration = UserConfigurationStorage.Instance.GetUserConfiguration();

            // Only online mode copies the stored map mode and visual state into
            // CurrentConfiguration and fetches notification settings; offline mode leaves both
            // untouched.
            if (ApplicationWorkingMode.Online == CurrentConfiguration.Instance.Mode)
            {
                CurrentConfiguration.Instance.MapModeType = _userConfiguration.MapMode;
                CurrentConfiguration.Instance.UserObjectsVisualStateInformation = _userConfiguration.UserObjectsVisualStateInformation;

                // The two service calls run in sequence on a thread-pool thread, and the result is
                // posted to the WPF dispatcher so the assignment runs on the UI thread. If either
                // call throws, the empty catch keeps the previous NotificationConfigurationInfo
                // and nothing is reported.
                new Task(() =>
                {
                    try
                    {
                        IList<NotificationServiceInfoViewModel> userSettings = GetUserNotificationSettings();
                        
                        NotificationServicesAdditionalInfoViewModel notificationServicesAdditionalInfo = GetNotificationServicesAdditionalInfo();

                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            CurrentConfiguration.Instance.SettingsToolsState.NotificationConfigurationInfo = new NotificationConfigurationInfo
                            {
                                UserNotificationSettings
                                    = userSettings,

                                NotificationServicesAdditionalInfo
                                    = notificationServicesAdditionalInfo,
                            };
                        }));
                    }
                    catch (Exception)
                    {
                    }
                }).Start();
            }
        }

		/// <summary>
		/// Save the map mode between sessions.
		/// </summary>
		/// <param name="mapModeType"></param>
		public void SaveMapMode(MapModeType mapModeType)
		{
			// Saves only when the mode changed and the app is online, so map mode changes made
			// offline are never stored. SaveUserObjectsVisualState below follows the same rule.
			if (_userConfiguration.MapMode == mapModeType ||
				ApplicationWorkingMode.Online != CurrentConfiguration.Instance.Mode)
				return;

			_userConfiguration.MapMode = mapModeType;
			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

		/// <summary>
		/// Save the UserObjectsVisualStateInfo (visibility of map objects and labels) between sessions.
		/// </summary>
		/// <param name="visualStateInfo"></param>
		public void SaveUserObjectsVisualState(UserObjectsVisualStateInfo visualStateInfo)
		{
			if (_userConfiguration.UserObjectsVisualStateInformation ==
				visualStateInfo ||
				ApplicationWorkingMode.Online != CurrentConfiguration.Instance.Mode)
				return;

			_userConfiguration.UserObjectsVisualStateInformation =
				visualStateInfo;

			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

		/// <summary>
		/// Save the MapScaleIndicatorState between sessions
		/// </summary>
		public void SaveMapScaleIndicatorState(bool isMapScaleIndicatorOn)
		{
			// This method and the panel and grid methods after it save in any working mode; each
			// writes to storage only when the value differs from the stored one.
			if (_userConfiguration.IsMapScaleIndicatorVisible == isMapScaleIndicatorOn)
				return;

			_userConfiguration.IsMapScaleIndicatorVisible = isMapScaleIndicatorOn;
			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

		/// <summary>
		/// Save the CursorPositionPanelState between sessions
		/// </summary>
		public void SaveCursorPositionPanelState(bool isCursorPositionOn)
		{
			if (_userConfiguration.IsCursorPositionPanelVisible == isCursorPositionOn)
				return;

			_userConfiguration.IsCursorPositionPanelVisible = isCursorPositionOn;
			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

		/// <summary>
		/// Save the GoToPositionPanelState between sessions
		/// </summary>
		public void SaveGoToPositionPanelState(bool isGoToPositionOn)
		{
			if (_userConfiguration.IsGoToPositionPanelVisible == isGoToPositionOn)
				return;

			_userConfiguration.IsGoToPositionPanelVisible = isGoToPositionOn;
			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

		/// <summary>
		/// Save the LatLonGridvisibilityState between sessions
		/// </summary>
		public void SaveLatLonGridVisibilityState(bool isLatLonGridOn)
		{
			if (_userConfiguration.IsLatLonGridVisible == isLatLonGridOn)
				return;

			_userConfiguration.IsLatLonGridVisible = isLatLonGridOn;
			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

		/// <summary>
		/// Save the SearchPortPanelState between sessions
		/// </summary>
		public void SaveSearchPortPanelState(bool isSearchPort)
		{
			if (_userConfiguration.IsSearchPortPanelVisible == isSearchPort)
				return;

			_userConfiguration.IsSearchPortPanelVisible = isSearchPort;
			UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
		}

        /// <summary>
        /// Save State Piracy Departure time between sessions
        /// </summary>
        /// <param name="piracyStateInformation"></param>
        public void SavePiracyState(PiracyStateInfo piracyStateInformation)
        {
            // The early return needs a non-null stored value that Equals the new one. A null
            // stored value always leads to a write: stored null with new null is saved again.
            if (_userConfiguration.PiracyStateInformation != null &&
                _userConfiguration.PiracyStateInformation.Equals(piracyStateInformation))
                return;

            _userConfiguration.PiracyStateInformation = piracyStateInformation;
            UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
        }

		/// <summary>
		/// Is use local time for display time of the track state.
		/// </summary>
		public bool IsUseLocalTime
		{
			get
			{
				return _userConfiguration.IsUseLocalTime;
			}
			set
			{
				// This pattern repeats in every setting property below: the value is compared
				// through the getter, an unchanged value causes no storage write, and a change
				// saves the entire _userConfiguration object rather than just one field.
				if (IsUseLocalTime == value)
				{
					return;
				}
				
				_userConfiguration.IsUseLocalTime = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Notification configuration information.
		/// </summary>
		public NotificationConfigurationInfo NotificationConfigurationInfo
		{
			get
			{
				return _notificationConfiguration;
			}
			set
			{
				// Unlike the other settings, this only replaces the field in memory and saves
				// nothing to storage.
				if (_notificationConfiguration == value)
				{
					return;
				}

				_notificationConfiguration = value;
			}
		}
		
		/// <summary>
		/// Use knots or m/s use displaying for wind speed if true used knots, false - m/s.
		/// </summary>
		public bool IsUseKnotsForWindUnits
		{
			get
			{
				return _userConfiguration.IsUseKnotsForWindUnits;
			}
			set
			{
				if (IsUseKnotsForWindUnits == value)
				{
					return;
				}
				
				_userConfiguration.IsUseKnotsForWindUnits = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is show customers in fleet tree without vessels.
		/// </summary>
		public bool IsShowCustomersWithoutVessels
		{
			get
			{
				return _userConfiguration.IsShowCustomersWithoutVessels;
			}
			set
			{
				if (IsShowCustomersWithoutVessels == value)
				{
					return;
				}
				
				_userConfiguration.IsShowCustomersWithoutVessels = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is show imo numbers in fleet tree.
		/// </summary>
		public bool IsShowImoNumbers
		{
			get
			{
				return _userConfiguration.IsShowImoNumbers;
			}
			set
			{
				if (IsShowImoNumbers == value)
				{
					return;
				}
				
				_userConfiguration.IsShowImoNumbers = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is no use different colour tips for vessel tracks.
		/// </summary>
		public bool IsNotUseTrackColouring
		{
			get
			{
				return _userConfiguration.IsNotUseTrackColouring;
			}
			set
			{
				if (IsNotUseTrackColouring == value)
				{
					return;
				}
				
				_userConfiguration.IsNotUseTrackColouring = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is no show active passage plan and use active route instead of it.
		/// </summary>
		public bool IsNotShowActivePassagePlan
		{
			get
			{
				return _userConfiguration.IsNotShowActivePassagePlan;
			}
			set
			{
				if (IsNotShowActivePassagePlan == value)
				{
					return;
				}
				
				_userConfiguration.IsNotShowActivePassagePlan = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is don't group vessels on map.
		/// </summary>
		public bool IsNotGroupVessels
		{
			get
			{
				return _userConfiguration.IsNotGroupVessels;
			}
			set
			{
				if (IsNotGroupVessels == value)
				{
					return;
				}
				
				_userConfiguration.IsNotGroupVessels = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is show favorite vessels first in fleet tree.
		/// </summary>
		public bool IsShowFavoriteVessels
		{
			get
			{
				return _userConfiguration.IsShowFavoriteVessels;
			}
			set
			{
				if (IsShowFavoriteVessels == value)
				{
					return;
				}
				
				_userConfiguration.IsShowFavoriteVessels = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is extended coordinates format.
		/// </summary>
		public bool IsExtendedCoordinatesFormat
		{
			get
			{
				return _userConfiguration.IsExtendedCoordinatesFormat;
			}
			set
			{
				if (IsExtendedCoordinatesFormat == value)
				{
					return;
				}
				
				_userConfiguration.IsExtendedCoordinatesFormat = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is decimal degrees coordinates format in reports.
		/// </summary>
		public bool IsDecimalDegreesCoordinatesFormatInReports
		{
			get
			{
				return _userConfiguration.IsDecimalDegreesCoordinatesFormatInReports;
			}
			set
			{
				if (IsDecimalDegreesCoordinatesFormatInReports == value)
				{
					return;
				}
				
				_userConfiguration.IsDecimalDegreesCoordinatesFormatInReports = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// News (Latest news).
		/// </summary>
		public string LatestNews
		{
			get
			{
				return _userConfiguration.LatestNews;
			}
			set
			{
				if (LatestNews == value)
				{
					return;
				}
				
				_userConfiguration.LatestNews = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Gets or sets fleet type which filter by.
		/// </summary>
		public FleetFilter FleetFilterType
		{
			get
			{
				// When AutoStatesStorage has a VesselId and its IsVesselParameterUsed is false,
				// the getter reports None whatever is stored. The setter compares through this
				// getter, so in that state setting None counts as no change and the stored value
				// stays. For example, with Fleet stored, setting None leaves Fleet in storage.
				// UpdateFleet passes this overridden value to the server load.
				if (AutoStatesStorage.Instance.VesselId.HasValue && !AutoStatesStorage.Instance.IsVesselParameterUsed)
					return FleetFilter.None;

				return _userConfiguration.FleetFilterType;
			}
			set
			{
				if (FleetFilterType == value)
				{
					return;
				}
				
				_userConfiguration.FleetFilterType = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Use this value for filter fleet by type.
		/// </summary>
		public int FleetFilterValue
		{
			get
			{
				// Same override as FleetFilterType, reporting 0. In that state, setting 0 is
				// treated as unchanged and is not saved.
				if (AutoStatesStorage.Instance.VesselId.HasValue && !AutoStatesStorage.Instance.IsVesselParameterUsed)
					return 0;

				return _userConfiguration.FleetFilterValue;
			}
			set
			{
				if (FleetFilterValue == value)
				{
					return;
				}
				
				_userConfiguration.FleetFilterValue = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Is main window has no fleet filter.
		/// </summary>
		public bool HideFleetFilter
		{
			get
			{
				return _userConfiguration.HideFleetFilter;
			}
			set
			{
				if (HideFleetFilter == value)
				{
					return;
				}
				
				_userConfiguration.HideFleetFilter = value;
				UserConfigurationStorage.Instance.SetUserConfiguration(_userConfiguration);
			}
		}

		/// <summary>
		/// Start update fleet on timer
		/// </summary>
		public void FleetUpdateTimer()
		{
			//do not start timer if user is null
			if (CurrentConfiguration.Instance.CurrentUser == null || CurrentConfiguration.Instance.CurrentUser.IsGuest)
			{
				// No user or a guest user means no periodic fleet refresh.
				return;
			}

			// Start
			Application.Current.Dispatcher.BeginInvoke(new Action(() =>
			{
				// The timer is created inside the dispatcher callback, so it is bound to the UI
				// dispatcher and its Tick handler runs on the UI thread. The first tick comes
				// after one full interval, not at once.
				_dispatcherTimer = new DispatcherTimer();
				_dispatcherTimer.Tick += dispatcherTimer_Tick;

				//15 min
				_dispatcherTimer.Interval = new TimeSpan(0, 15, 0);

				_dispatcherTimer.Start();
			}));
		}

		/// <summary>
		/// Stop update fleet on timer
		/// </summary>
		public void FleetUpdateTimerStop()
		{
			if (_dispatcherTimer != null)
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(() =>
				{
					// The stop is also posted to the dispatcher, so it runs on the thread that
					// owns the timer.
					_dispatcherTimer.Stop();
				}));
			}
		}

		/// <summary>
		/// Update fleet
		/// </summary>
		public void UpdateFleet()
		{
			//load list vessels
			if (CurrentConfiguration.Instance.IsTestingMode)
			{
				// Testing mode wins over offline, and offline wins over online. For example,
				// testing combined with offline calls LoadTestFleet.
				LoadTestFleet();
			}
			else if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
			{
				LoadOfflineFleet();
			}
			else
			{
				LoadFleetFromServer(FleetFilterType, FleetFilterValue);
			}
		}

		///<summary>
		/// Update data on timer by timelife
		///</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dispatcherTimer_Tick(object sender, EventArgs e)
		{
			//Fleet update
			if (ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode)
			{
				// The tick skips the fleet refresh offline even though UpdateFleet can load
				// offline data, so an offline timer only triggers the catalog reload.
				UpdateFleet();
			}

			//update at midgright
			if (DateTime.UtcNow.Hour == 0 && !_catalogFileUpdated)
			{
				// With a 15-minute interval at least one tick falls in hour 0. For example, a tick
				// at 00:07 sets the flag and reloads, 00:22 sees the flag and skips, and 01:07
				// clears it for the next day. The null-conditional call skips the reload when no
				// command is set.
				_catalogFileUpdated = true;

				//Catalog update
				ChartCatalogManager.Instance.LoadProductCatalogCommand?.Execute(null);
			}

			// Resetting only outside hour 0 keeps the later ticks in the same midnight hour from
			// reloading again.
			if (DateTime.UtcNow.Hour != 0 && _catalogFileUpdated)
			{
				_catalogFileUpdated = false;
			}
		}

		/// <summary>
		/// Get formatted fleet
		/// </summary>
		/// <returns></returns>
		public IEnumerable<VesselModel> GetFleet()
		{
			// Returns the cached list itself, not a copy; it is null until a fleet is loaded.
			return _vessels;
		}

        /// <summary>
        /// Get AIS overview layer objects
        /// </summary>
        public IEnumerable<TargetViewModel> GetAisOverviewObjects()
	    {
	        // The call does not block. The first call starts a background load and returns null,
	        // and calls made during the load get the current value, still null. Callers pick up
	        // the data after RaiseAisOverviewDataUpdated runs.
	        if (_aisOverviewObjects != null || _isLoadingAisOverview)
	        {
	            return _aisOverviewObjects;
	        }

	        _isLoadingAisOverview = true;

            Task.Run(() =>
            {
                try
                {
                    // Offline, objects is null, so the cache stays null while the update is still
                    // raised, and the next call starts another load. OrderBy on a bool puts
                    // entries whose IsAisSource is not true (false or null) before those that are
                    // true.
                    IList<TargetViewModel> objects = ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode ? null : OnlineTransportManager.Instance.CurrentTransport.GetAllTargets();
                    _aisOverviewObjects = objects?.OrderBy(t => t.IsAisSource == true);

                    RaiseAisOverviewDataUpdated();
                }
                catch (Exception)
                {
                    // The dialog is shown from the background task's thread. The finally block
                    // clears the flag afterwards, so the next call tries again.
                    MessageBoxEx.ShowDialog("Failed to load AIS layer", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    _isLoadingAisOverview = false;
                }
            });

            return null;
	    }

		/// <summary>
		/// Method return VesselModel with VesselDetails on specific datetime by ID
		/// </summary>
		/// <param name="vesselId">vessel ID</param>
		/// <param name="periodStart">period start</param>
		/// <param name="periodEnd">period end</param>
		public VesselModel GetVessel(int vesselId, DateTime periodStart, DateTime periodEnd)
        {
            try
            {
                // No loaded fleet gives null without logging. A vessel missing from the fleet
                // throws, and the catch below logs it and returns null.
                if (_vessels == null)
                {
                    return null;
                }

                VesselModel vesselModel = _vessels?.Find(v => v.Vessel.Id.GetValueOrDefault() == vesselId);

                if (vesselModel == null)
                {
                    throw new Exception("Fleet doesn't contain vessel");
                }
                
                VesselDetailsViewModel vesselDetail;

                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The offline GetVesselDetails takes no vessel id, so the details returned
                    // here do not depend on vesselId.
                    var vesselDetails = OfflineTransportManager.Instance.CurrentTransport.GetVesselDetails();
                    vesselDetail = vesselDetails == null ?
                        null : new VesselDetailsViewModel(vesselDetails);
                }
                else
                {
                    vesselDetail = OnlineTransportManager.Instance.CurrentTransport.GetVesselDetails(vesselId);

                    // This check runs after the details request, and it returns null without
                    // logging.
                    if (CurrentUser == null)
                    {
                        return null;
                    }

                    if (vesselDetail != null)
                    {
                        vesselDetail.CanViewFinanceInfo = vesselModel.Vessel.CanViewFinanceInfo;

                        // Seven requests run in parallel on the thread pool, and WaitAll blocks
                        // the calling thread until all have finished. If any of them throws,
                        // WaitAll throws an AggregateException once all are done, the catch below
                        // logs it, and GetVessel returns null. Each task writes a different
                        // property of vesselDetail.
                        Task.WaitAll(
                            Task.Run(() =>
                            {
                                vesselDetail.Subscriptions = OnlineTransportManager.Instance.CurrentTransport.GetVesselSubscriptions(
                                    vesselDetail.Id.GetValueOrDefault());
                            }),
                            Task.Run(() =>
                            {
                                vesselDetail.SpeedRangeInfo = new SpeedRangeInfoModel(
                                    OnlineTransportManager.Instance.CurrentTransport.GetSpeedRangeInfoByVessel(
                                         vesselDetail.Id.GetValueOrDefault()));
                            }),
                            Task.Run(() =>
                            {
                                var track = OnlineTransportManager.Instance.CurrentTransport.GetVesselTrack(
                                    vesselDetail.Id.GetValueOrDefault(),
                                    periodStart,
                                    periodEnd);

                                // Position is the last entry of the track as the transport
                                // returned it.
                                vesselDetail.Track = track?.ToArray();
                                // An empty track leaves the vessel without a position.
                                vesselDetail.Position = track?.LastOrDefault();
                            }),
                            Task.Run(() =>
                            {
                                bool isFavorite = OnlineTransportManager.Instance.CurrentTransport.GetFavoriteStateForVessel(vesselDetail.Id.GetValueOrDefault());

                                vesselDetail.IsFavorite = isFavorite;
                            }),
                            Task.Run(() =>
                            {
                                var permissions = OnlineTransportManager.Instance.CurrentTransport.GetPermissionsOnVessel(vesselDetail.Id.GetValueOrDefault());

                                vesselDetail.UserPermissionsOnVessel = permissions;
                            }),
                            Task.Run(() =>
                            {
                                // The operational area is requested only when the server details
                                // set this flag; otherwise the property keeps what
                                // GetVesselDetails returned.
                                if (vesselDetail.IsUsingOperationalArea)
                                {
                                    vesselDetail.OperationalArea = OnlineTransportManager.Instance.CurrentTransport.GetVesselOperationalArea(vesselDetail.Id.GetValueOrDefault());
                                }
                            }),
                            Task.Run(() =>
                            {
                                vesselDetail.LatestDestination = OnlineTransportManager.Instance.CurrentTransport.GetVesselLatestDestination(vesselDetail.Id.GetValueOrDefault(), periodEnd);
                            })
                        );

                        // Runs after all the parallel requests. It logs its own failures, so a
                        // failed route lookup does not make GetVessel return null.
                        UpdateActivePassagePlanOrRoute(vesselDetail);
                    }
                }

                // Combines the fleet's Vessel with the fresh details and leaves the cached
                // _vessels entry unchanged. vesselDetail can be null here when the transport
                // returned no details.
                return new VesselModel(
                    vesselModel.Vessel,
                    vesselDetail);
            }
            catch (Exception ex)
            {
                Logger.Log(
                    Logger.LoggingType.Error,
                    "[UserConfigurationManager.GetVessel]",
                    $"User {(CurrentUser == null ? "<unknown>" : CurrentUser.EMail)} is trying to load vessel {vesselId} from {periodStart} to {periodEnd}",
                    ex);
            }

            return null;
        }

        /// <summary>
		/// Update vesselDetails.ActivePassagePlanOrRoute model
		/// </summary>
		public void UpdateActivePassagePlanOrRoute(VesselDetailsViewModel vesselDetail)
		{
			try
			{
				if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
				{
					return;
				}

				if (vesselDetail == null)
				{
					return;
				}

                // With passage planning, the result needs both a Route and a PassagePlanId. For
                // example, plan id 5 with a null Route gives null. Without passage planning, the
                // active route is wrapped with a null plan id.
                if (vesselDetail.IsHasPassagePlanning)
                {
					var obj = OnlineTransportManager.Instance.CurrentTransport.GetVesselActivePassagePlanRouteInfo(vesselDetail.Id.GetValueOrDefault());

					//vessel doesn't have active passage plan/route specified, return nothing 
					vesselDetail.ActivePassagePlanOrRoute = obj?.Route == null || !obj.PassagePlanId.HasValue ? null : new ActivePassagePlanOrRouteModel(obj.PassagePlanId, new RouteFullInfoModel(obj.Route));
				}
				else
				{
					var obj = OnlineTransportManager.Instance.CurrentTransport.GetVesselActiveRouteFullInfo(vesselDetail.Id.GetValueOrDefault());

					//vessel doesn't have active route specified, return nothing 
					vesselDetail.ActivePassagePlanOrRoute = obj == null ? null : new ActivePassagePlanOrRouteModel(null, new RouteFullInfoModel(obj));
				}
			}
			catch (Exception ex)
			{
				// When a transport call throws, ActivePassagePlanOrRoute keeps its previous value
				// and the error is only logged.
				Logger.Log(
					Logger.LoggingType.Error,
					"[UserConfigurationManager.UpdateActivePassagePlanOrRoute]",
					$"User {(CurrentUser == null ? "<unknown>" : CurrentUser.EMail)}, vesselId: {vesselDetail?.Id.GetValueOrDefault()}",
					ex);
			}
		}

		/// <summary>
		/// Send 'Update' command to the navigational box
		/// </summary>
		public UpdateNavboxCommandResultEnum SendUpdateCommandToNavBox(int vesselId)
		{
			try
			{
				if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
				{
					// Offline, vesselId is ignored, and only a NavBoxTransportBase transport can
					// send the command; any other transport yields UnknownError.
					if (!(OfflineTransportManager.Instance.CurrentTransport is NavBoxTransportBase navBoxTransport))
						return UpdateNavboxCommandResultEnum.UnknownError;

					return navBoxTransport.SendUpdateCommandToNavBox();
				}

				var result = OnlineTransportManager.Instance.CurrentTransport.UpdateDataOnVesselNavBox(vesselId);

				// A null result and any exception both map to UnknownError, so callers cannot tell
				// a transport failure from an unknown error reported by the box.
				return result != null ? result.UpdateResultStatus : UpdateNavboxCommandResultEnum.UnknownError;
			}
			catch (Exception)
			{
				return UpdateNavboxCommandResultEnum.UnknownError;
			}
		}

		/// <summary>
		/// Set specific max update size (Bytes) on NavigationalBox
		/// </summary>
		/// <param name="updateMaxSizeB">expected size in Bytes</param>
		/// <param name="vesselId"></param>
		public bool SetNavBoxMaxUpdateSize(int vesselId, int updateMaxSizeB)
		{
			try
			{
				if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
				{
					// False covers three cases: offline mode, a rejection by the transport, and an
					// exception.
					return false;
				}

				return OnlineTransportManager.Instance.CurrentTransport.SetVesselDataUpdateMaxSize(vesselId, updateMaxSizeB);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Set specific navigation area limitation on vessels
		/// </summary>
		/// <param name="vesselId">vessel Id</param>
		/// <param name="quadString">expected area in pictures quad string format</param>
		public ModificationResultEnum SetOperationalArea(int vesselId, string quadString)
		{
			try
			{
				if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
				{
					// Offline ignores vesselId. Online, a null result and any exception both yield
					// NotSet.
					return OfflineTransportManager.Instance.CurrentTransport.SetOperationalArea(quadString);
				}

				var result = OnlineTransportManager.Instance.CurrentTransport.SetVesselOperationalArea(vesselId, quadString);

				return result?.ModificationResult ?? ModificationResultEnum.NotSet;
			}
			catch (Exception)
			{
				return ModificationResultEnum.NotSet;
			}
		}

		#endregion
	}
}
