/*
 * Holds the report-tab data for one vessel and loads it from UserConfigurationManager.Instance,
 * using the vessel id that Initialize resolves from the owning VesselModel. Initialize also works
 * out the track length by adding up rhumb distances between consecutive track points. The Update*
 * loaders run their backend calls in background tasks and publish the results through setters that
 * raise PropertyChanged. Shipments, invoices, costs and Nav-Sync info load only while their
 * property is null, so ResetValues is the way to force a refetch. UpdateFromPrevious carries part
 * of the state over from an older instance. The synchronous getters return null, false or
 * UnknownError when the backend call throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MapControl;
using ZalroVan.Auxiliary;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;

namespace ZalroVan.BL
{
    /// <summary>
    /// Integrates and provides a MVVM-compliant extension to a portion of the data that backs the <see cref="VesselModel"/>.
    /// </summary>
    internal class VesselReportsSubModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The key passed to every backend call in this class; it is set only in Initialize and
        /// stays 0 when no id is available.
        /// </summary>
        private int _vesselId;
        private VesselModel _vesselModel;

        /// <summary>
        /// For the lazily loaded lists, null means "not fetched yet"; the matching Update* methods
        /// return early once a value is present.
        /// </summary>
        private IList<EcdisViewModel> _ecdisInfos;
        private List<PositionReport> _positionReports;
        private PositionReport _customPositionReports;
        private List<ShipmentViewModel> _shipments;
        private IList<InvoiceInfoViewModel> _invoices;
        private IList<CostYearViewModel> _costs;
        private SortableBindingList<TargetViewModel> _aisData;
        private List<AdditionalReportMetaInfoViewModel> _reportFiles;
        private NavSyncNavBoxInfoViewModel _navSyncNavBoxInfo;

        /// <summary>
        /// Initial caption of the AIS toggle button; UpdateFromPrevious copies the current caption
        /// from the older instance.
        /// </summary>
        private string _aisButtonName = "Show ais data";
        private bool _isAisVisible;

        /// <summary>
        /// Shared by the ecdis, shipments, invoices, costs, Nav-Sync and report-file loaders, so it
        /// only shows that some load started, not which one.
        /// </summary>
        private bool _isLoading;
        private bool _isLoadingAisData;
        private bool _isSendingUpdateCommandToNavBox;
        private bool _isSettingNavBoxMaxUpdateSize;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes the <see cref="VesselReportsSubModel"/>'s data and relationship with the root <see cref="VesselModel"/>.
        /// </summary>
        /// <param name="vesselModel">Specific instance of <see cref="VesselModel"/>.</param>
        public void Initialize(VesselModel vesselModel)
        {
            // A null model leaves every field as it was, including _vesselId.
            if (vesselModel == null) return;
            _vesselModel = vesselModel;
            _vesselId = 0;

            // The base data id takes priority; the detail id is used only when Vessel is null, and
            // a missing id on either becomes 0.
            if (vesselModel.Vessel != null)
            {
                _vesselId = vesselModel.Vessel.Id.GetValueOrDefault();
            }
            else if (vesselModel.VesselDetail != null)
            {
                _vesselId = vesselModel.VesselDetail.Id.GetValueOrDefault();
            }

            //track
            if (vesselModel.VesselDetail?.Track == null || vesselModel.VesselDetail.Track.Length < 2)
            {
                // With fewer than two points there is no leg to measure, so the distance is left
                // empty rather than zero.
                TrackDistance = null;
            }
            else
            {
                var currentTrack = vesselModel.VesselDetail.Track;
                // Adds one rhumb-line leg per pair of consecutive points, so three points give
                // legs 0→1 and 1→2, and the total is their sum.
                double distance = 0;
                for (var i = 0; i < currentTrack.Length - 1; i++)
                {
                    var teleportationStart = currentTrack[i];
                    var teleportationEnd = currentTrack[i + 1];
                    // A point with a missing latitude or longitude counts as 0 in that coordinate.
                    distance += GeoTools.GetRhumbDistance(new Location(teleportationStart.Latitude.GetValueOrDefault(), teleportationStart.Longitude.GetValueOrDefault()),
                        new Location(teleportationEnd.Latitude.GetValueOrDefault(), teleportationEnd.Longitude.GetValueOrDefault()));
                }

                TrackDistance = distance;
            }
        }

        /// <summary>
        /// Updates some of the <see cref="VesselReportsSubModel"/>'s properties with values coming from the specified <see cref="VesselReportsSubModel"/> instance.
        /// </summary>
        /// <param name="subModel">Specific instance of <see cref="VesselReportsSubModel"/>.</param>
        public void UpdateFromPrevious(VesselReportsSubModel subModel)
        {
            // Only ecdis infos, the AIS button state, shipments and Nav-Sync info carry over;
            // costs, invoices, reports, AIS rows and position reports stay unset, so their loaders
            // fetch them again.
            if (subModel == null) return;

            EcdisInfos = subModel.EcdisInfos;
            AisButtonName = subModel.AisButtonName;
            IsAisDataVisible = subModel.IsAisDataVisible;
            Shipments = subModel.Shipments;
            NavSyncNavBoxInfo = subModel.NavSyncNavBoxInfo;

            // If the older instance was still loading, its background result would land on that
            // instance and not here, so the ecdis load is started again for this one.
            if (subModel.IsLoading)
            {
                UpdateEcdisInfos();
            }
        }

        /// <summary>
        /// Updates the data that backs the <see cref="VesselReportsSubModel"/>.
        /// </summary>
        public void Update()
        {
            // Refreshes only data that has already been loaded once, so a tab that was never
            // opened does not trigger a backend call.
            if (EcdisInfos != null)
            {
                UpdateEcdisInfos();
            }
        }

        /// <summary>
        /// Gets the track distance in nautical miles.
        /// </summary>
        public double? TrackDistance { get; private set; }

        /// <summary>
        /// This setter has no equality check, so assigning the same list again still raises
        /// PropertyChanged and refreshes bindings.
        /// </summary>
        public IList<EcdisViewModel> EcdisInfos
        {
            get { return _ecdisInfos; }
            private set
            {
                _ecdisInfos = value;
                RaisePropertyChanged(@"EcdisInfos");
            }
        }

        /// <summary>
        /// Gets the Nav-Sync navbox and navbox update information as received from the specialised backend service.
        /// </summary>
        public NavSyncNavBoxInfoViewModel NavSyncNavBoxInfo
        {
            get { return _navSyncNavBoxInfo; }
            set
            {
                // Reference equality check; assigning the same instance raises nothing, and
                // ResetValues raises here only when info was present.
                if (_navSyncNavBoxInfo == value) return;

                _navSyncNavBoxInfo = value;

                RaisePropertyChanged(@"NavSyncNavBoxInfo");
            }
        }

        /// <summary>
        /// Written only by UpdatePositionReport, from its background task.
        /// </summary>
        public List<PositionReport> PositionReports
        {
            get { return _positionReports; }
            private set
            {
                _positionReports = value;
                RaisePropertyChanged(@"PositionReports");
            }
        }

        public PositionReport CustomPositionReports
        {
            get { return _customPositionReports; }
            set
            {
                _customPositionReports = value;
                RaisePropertyChanged(@"CustomPositionReports");
            }
        }

        public List<ShipmentViewModel> Shipments
        {
            get { return _shipments; }
            set
            {
                _shipments = value;
                RaisePropertyChanged(@"Shipments");
            }
        }

        public IList<InvoiceInfoViewModel> Invoices
        {
            get { return _invoices; }
            set
            {
                _invoices = value;
                RaisePropertyChanged(@"Invoices");
            }
        }

        public IList<CostYearViewModel> Costs
        {
            get { return _costs; }
            set
            {
                // With this guard, ResetValues raises a Costs change only when costs were actually
                // loaded.
                if (_costs == value) return;

                _costs = value;

                RaisePropertyChanged(@"Costs");
            }
        }

        /// <summary>
        /// No equality check, so every assignment notifies, even one that sets the current value
        /// again.
        /// </summary>
        public bool IsAisDataVisible
        {
            get { return _isAisVisible; }
            set
            {
                _isAisVisible = value;

                RaisePropertyChanged(@"IsAisDataVisible");
            }
        }

        /// <summary>
        /// Replaced as a whole list by UpdateAisData; assigning the same instance raises nothing.
        /// </summary>
        public SortableBindingList<TargetViewModel> AisData
        {
            get { return _aisData; }
            set
            {
                if (_aisData == value) return;

                _aisData = value;

                RaisePropertyChanged(@"AisData");
            }
        }

        public List<AdditionalReportMetaInfoViewModel> Reports
        {
            get { return _reportFiles; }
            set
            {
                if (_reportFiles == value) return;

                _reportFiles = value;

                RaisePropertyChanged(@"Reports");
            }
        }

        /// <summary>
        /// Gets or sets the name of the show / hide AIS data button.
        /// </summary>
        public string AisButtonName
        {
            get { return _aisButtonName; }
            set
            {
                // Ordinal, culture-independent comparison; two nulls count as equal, and null
                // against a string counts as different.
                if (string.CompareOrdinal(_aisButtonName, value) == 0) return;

                _aisButtonName = value;

                RaisePropertyChanged(@"AisButtonName");
            }
        }

        /// <summary>
        /// Indicates that loading data is still in progress.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                // These guards keep loaders that set the flag to its current value from raising
                // extra notifications.
                if (_isLoading == value) return;

                _isLoading = value;

                RaisePropertyChanged(@"IsLoading");
            }
        }

        /// <summary>
        /// Indicates that loading AIS data is still in progress.
        /// </summary>
        public bool IsLoadingAisData
        {
            get { return _isLoadingAisData; }
            private set
            {
                if (_isLoadingAisData == value) return;

                _isLoadingAisData = value;

                RaisePropertyChanged(@"IsLoadingAisData");
            }
        }

        /// <summary>
        /// Sending command to navbox in progress.
        /// </summary>
        public bool IsSendingUpdateCommandToNavBox
        {
            get { return _isSendingUpdateCommandToNavBox; }
            private set
            {
                if (_isSendingUpdateCommandToNavBox == value) return;

                _isSendingUpdateCommandToNavBox = value;

                RaisePropertyChanged(@"IsSendingUpdateCommandToNavBox");
            }
        }

        /// <summary>
        /// Sending command "Set Navbox Max Update Size" to navbox in progress.
        /// </summary>
        public bool IsSettingNavBoxMaxUpdateSize
        {
            get { return _isSettingNavBoxMaxUpdateSize; }
            private set
            {
                if (_isSettingNavBoxMaxUpdateSize == value) return;

                _isSettingNavBoxMaxUpdateSize = value;

                RaisePropertyChanged(@"IsSettingNavBoxMaxUpdateSize");
            }
        }

        /// <summary>
        /// Clears the cached data so the next UpdateCosts, UpdateNavBoxNavSyncInfo,
        /// UpdateShipments and UpdateInvoices calls fetch again.
        /// </summary>
        public void ResetValues()
        {
            // Setting these to null reopens the early-return checks in UpdateCosts,
            // UpdateNavBoxNavSyncInfo, UpdateShipments and UpdateInvoices.
            Costs = null;
            NavSyncNavBoxInfo = null;
            Shipments = null;
            Invoices = null;
        }

        /// <summary>
        /// Updates the list <see cref="Shipments"/> and updates flag <see cref="IsLoading"/>.
        /// </summary>
        public void UpdateShipments()
        {
            // Returns at once when shipments are already cached, so calling this again does not
            // reach the backend.
            if (Shipments != null) return;

            IsLoading = true;

            // Start schedules the work on TaskScheduler.Current, normally the thread pool, so the
            // setters and PropertyChanged fire off the caller's thread.
            var loadingTask = new Task(() =>
            {
                try
                {
                    var shipments = UserConfigurationManager.Instance.GetVesselShipments(_vesselId);
                    // Copies the backend result into a List to match the property type; a null
                    // result keeps the property null, so the next call fetches again.
                    Shipments = shipments != null ? shipments.ToList() : null;
                    IsLoading = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateShipments.Task]", string.Empty, ex);
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Updates the list <see cref="Invoices"/> and updates flag <see cref="IsLoading"/>.
        /// </summary>
        public void UpdateInvoices()
        {
            // Same lazy pattern as UpdateShipments: a non-null Invoices value skips the fetch.
            if (Invoices != null) return;

            IsLoading = true;

            var loadingTask = new Task(() =>
            {
                try
                {
                    Invoices = UserConfigurationManager.Instance.GetInvoices(_vesselId);
                    IsLoading = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateInvoices.Task]", string.Empty, ex);
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Updates the list <see cref="Costs"/> and updates flag <see cref="IsLoading"/>.
        /// </summary>
        public void UpdateCosts()
        {
            // A non-null Costs value skips the fetch; ResetValues clears it to allow a reload.
            if (Costs != null) return;

            IsLoading = true;

            var loadingTask = new Task(() =>
            {
                try
                {
                    Costs = UserConfigurationManager.Instance.GetCosts(_vesselId);
                    IsLoading = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateCosts.Task]", string.Empty, ex);
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Mark shipment as "on board" return true.
        /// In fail simple return false.
        /// All text information located on backend.
        /// </summary>
        public bool MarkShipmentAsOnBoard(int shipmentId)
        {
            try
            {
                // A thrown exception and a backend false both come back to the caller as false.
                return UserConfigurationManager.Instance.MarkShipmentAsOnBoard(_vesselId, shipmentId);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asynchronously updates the list <see cref="EcdisInfos"/> and updates flag <see cref="IsLoading"/>.
        /// </summary>
        public void UpdateEcdisInfos()
        {
            // Unlike the other list loaders there is no cache check, so every call refetches;
            // Update and UpdateFromPrevious depend on this.
            IsLoading = true;

            var loadingTask = new Task(() =>
            {
                try
                {
                    // GetEcdisInfos swallows backend exceptions and returns null, so a failed
                    // fetch clears EcdisInfos instead of reaching the catch below.
                    EcdisInfos = GetEcdisInfos();
                    IsLoading = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateEcdisInfos.Task]", string.Empty, ex);
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Gets the list <see cref="EcdisViewModel"/>.
        /// </summary>
        public IList<EcdisViewModel> GetEcdisInfos()
        {
            try
            {
                return UserConfigurationManager.Instance.GetEcdisInfos(_vesselId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets an additional report file.
        /// </summary>
        /// <returns>Byte array with file content.</returns>
        public byte[] GetReportFileFullInfo(int reportId, out string fileName)
        {
            try
            {
                // The catch path must assign fileName as well, because an out parameter has to be
                // set on every path that returns.
                return UserConfigurationManager.Instance.GetReportFileFullInfoByVessel(_vesselId, reportId, out fileName);
            }
            catch (Exception)
            {
                fileName = null;
                return null;
            }
        }

        /// <summary>
        /// Gets the ADP keys information of the vessel.
        /// </summary>
        /// <returns>The ADP keys information, or null on failure.</returns>
        public AdpKeysInfoViewModel GetAdpKeysInfo()
        {
            try
            {
                return UserConfigurationManager.Instance.GetAdpKeysInfo(_vesselId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Updates the Nav-Sync and navbox update information of the vessel.
        /// </summary>
        public void UpdateNavBoxNavSyncInfo(DateTime from, DateTime to)
        {
            // The cache check ignores from and to, so asking for a different range returns early
            // until ResetValues clears the info.
            if (NavSyncNavBoxInfo != null) return;

            IsLoading = true;

            var loadingTask = new Task(() =>
            {
                try
                {
                    // Default max-size handling happens before the setter runs, so bindings never
                    // see the unfilled value.
                    var navSyncNavBoxInfo = UserConfigurationManager.Instance.GetNavSyncNavBoxInformation(_vesselId, from, to);
                    // Set Default NavBox Update File Max Size if empty.
                    if (navSyncNavBoxInfo?.NavSyncInfo != null) navSyncNavBoxInfo.NavSyncInfo.SetDefaultNavBoxUpdateMaxSize();
                    NavSyncNavBoxInfo = navSyncNavBoxInfo;
                    IsLoading = false;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateNavBoxNavSyncInfo.Task]", string.Empty, ex);
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Updates the report files.
        /// </summary>
        public void UpdateReportFiles()
        {
            // No cache check, so each call reloads the report list.
            IsLoading = true;

            var loadingTask = new Task(() =>
            {
                try
                {
                    Reports = UserConfigurationManager.Instance.GetReportFileShortInfos(_vesselId);
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateReportFiles.Task]", string.Empty, ex);
                }
                finally
                {
                    // Placed in finally, so the flag is cleared whether the fetch succeeds or
                    // throws.
                    IsLoading = false;
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Updates the list <see cref="_aisData"/>.
        /// </summary>
        public void UpdateAisData(DateTime to)
        {
            // Uses its own flag, so an AIS load neither shows nor hides the general IsLoading
            // state.
            IsLoadingAisData = true;

            var loadingTask = new Task(() =>
            {
                try
                {
                    var dataAis = UserConfigurationManager.Instance.GetAisDatas(_vesselId, to);
                    // A target's track is loaded by the vessel that saw it.
                    if (dataAis != null)
                    {
                        foreach (var target in dataAis)
                            target.VesselId = _vesselId;
                    }
                    // Each target is tagged with this vessel's id before wrapping; a null result
                    // clears AisData.
                    AisData = dataAis != null ? new SortableBindingList<TargetViewModel>(dataAis) : null;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdateAisData.Task]", string.Empty, ex);
                }
                finally
                {
                    IsLoadingAisData = false;
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Updates the report list.
        /// </summary>
        public void UpdatePositionReport(DateTime from, DateTime to)
        {
            // Runs in the background without touching any loading flag.
            var loadingTask = new Task(() =>
            {
                try
                {
                    // Week numbers follow the Norwegian culture's calendar, week rule and first
                    // day of week.
                    var culture = new CultureInfo("no");
                    // Format date time if week
                    var dateTimeFormatInfo = culture.DateTimeFormat;
                    var list = new List<PositionReport>();
                    var currentWeek = 0;
                    // Steps one day at a time from from to to, comparing by date, so the time of
                    // day in from does not drop the last day.
                    for (var i = from; i.Date <= to.Date; i = i.AddDays(1))
                    {
                        var week = dateTimeFormatInfo.Calendar.GetWeekOfYear(i, dateTimeFormatInfo.CalendarWeekRule, dateTimeFormatInfo.FirstDayOfWeek);
                        var year = i.Year;
                        // A new entry is added whenever the week number differs from the previous
                        // day's; for example, a range from a Wednesday to the Monday twelve days
                        // later gives three entries.
                        if (week != currentWeek)
                        {
                            list.Add(new PositionReport(_vesselId, year, week));
                            currentWeek = week;
                        }
                    }
                    // Puts the newest week first, followed by a single entry covering the exact
                    // requested range.
                    PositionReports = list.OrderByDescending(o => o.From).ToList();
                    // Add custom period
                    CustomPositionReports = new PositionReport(_vesselId, from, to);
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, @"[VesselReportsSubModel.UpdatePositionReport.Task]", string.Empty, ex);
                }
            });
            loadingTask.Start();
        }

        /// <summary>
        /// Gets the invoice report data.
        /// </summary>
        public byte[] GetInvoiceReportData(int invoiceId)
        {
            try
            {
                return UserConfigurationManager.Instance.GetInvoiceReportDataByVessel(_vesselId, invoiceId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the navbox Nav-Sync report data. Passes a null report url when <paramref name="navSync"/> is null.
        /// </summary>
        public byte[] GetNavBoxNavSyncReportData(NavSyncViewModel navSync)
        {
            try
            {
                // With a null navSync the backend is still called, with a null report url.
                return UserConfigurationManager.Instance.GetNavBoxNavSyncReportData(_vesselId, navSync?.ReportUrl);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the subscription certificate.
        /// </summary>
        public byte[] GetSubscriptionCertificate()
        {
            try
            {
                return UserConfigurationManager.Instance.GetSubscriptionCertificate(_vesselId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the position report data.
        /// </summary>
        public byte[] GetPositionReportData(DateTime from, DateTime to)
        {
            try
            {
                return UserConfigurationManager.Instance.GetVesselPositionReportData(_vesselId, from, to);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Send update command to NavBox.
        /// </summary>
        public UpdateNavboxCommandResultEnum SendUpdateCommandToNavBox()
        {
            try
            {
                // Runs on the caller's thread; the flag is true only while the backend call is in
                // progress, and any exception is turned into UnknownError.
                IsSendingUpdateCommandToNavBox = true;
                var commandResult = UserConfigurationManager.Instance.SendUpdateCommandToNavBox(_vesselId);
                IsSendingUpdateCommandToNavBox = false;
                return commandResult;
            }
            catch (Exception)
            {
                IsSendingUpdateCommandToNavBox = false;
                return UpdateNavboxCommandResultEnum.UnknownError;
            }
        }

        /// <summary>
        /// If succeed return true. Else false.
        /// </summary>
        public bool SetNavBoxMaxUpdateSize()
        {
            try
            {
                // Converts megabytes to bytes, so 5 becomes 5 × 1024 × 1024 = 5,242,880; if
                // Nav-Sync info is not loaded, the exception is thrown before the flag is set and
                // false is returned.
                var navBoxUpdateMaxSizeInBytes = NavSyncNavBoxInfo.NavSyncInfo.NavBoxUpdateMaxSize * 1024 * 1024;
                IsSettingNavBoxMaxUpdateSize = true;
                var isSet = UserConfigurationManager.Instance.SetNavBoxMaxUpdateSize(_vesselId, navBoxUpdateMaxSizeInBytes);
                IsSettingNavBoxMaxUpdateSize = false;
                return isSet;
            }
            catch (Exception)
            {
                IsSettingNavBoxMaxUpdateSize = false;
                return false;
            }
        }

        /// <summary>
        /// Raises the <see cref="INotifyPropertyChanged"/> event.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Handlers run on whichever thread set the property, which for the background loaders
            // is the task's thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
