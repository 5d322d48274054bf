/*
 * Drives the reports area of a vessel view. It owns one activator/deactivator per sub-module,
 * exposes the commands and availability flags the view binds to, and reacts when the owning
 * VesselViewModel switches to another VesselModel. Most commands follow one pattern: set
 * IsLoadingData or a saving flag, start a Task that calls VesselReportsSubModel on the current
 * vessel, write any returned bytes to a numbered file in the temp folder, open it with the shell,
 * and clear the flag in finally. Editing modes for the NavBox update size and the speed ranges are
 * flags that a start command sets and that cancel or a successful save clears. When the tab is
 * deactivated it remembers which sub-module was active, and it reactivates that module on the next
 * activation.
 */
using ZalroVan.UI.Helpers;
using ZalroVan.Auxiliary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.BL;
using ZalroVan.UI.Panels;
using System.Diagnostics;
using System.Windows.Input;
using System.Collections;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Is itself a ModuleActivatorDeactivator, so the enclosing view can activate and deactivate
    /// the whole reports tab, and that request is passed on to whichever sub-module activator is
    /// currently active.
    /// </summary>
    internal class VesselReportsSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        #region Private members

        /// <summary>
        /// Starts at the int default of zero, so the constructor's assignment of 0 raises no change
        /// notification.
        /// </summary>
        private int _selectedTabIndex;
        /// <summary>
        /// Starts with the same combined label that UpdateNavSyncNavBoxTabName uses while no vessel
        /// detail is loaded, so the tab has a name before any vessel arrives.
        /// </summary>
        private string _navSyncNavBoxTabName = "NavSync/NavBox";

        private ShipmentViewModel _selectedShipmentWithDetail;
        /// <summary>
        /// Kept as a non-generic list, because ViewShipment reads only its first item and casts it;
        /// items that are not ShipmentViewModel are ignored there.
        /// </summary>
        private IList _selectedShipment;

        private readonly DelegateCommand _sendNavBoxUpdateCommand;
        private readonly DelegateCommand _startEditingNavBoxUpdateMaxSizeCommand;
        private readonly DelegateCommand _commitEditingNavBoxUpdateMaxSizeCommand;
        private readonly DelegateCommand _cancelEditingNavBoxUpdateMaxSizeCommand;

        private readonly DelegateCommand _openPositionReportCommand;
        private readonly DelegateCommand _openOtherReportCommand;

        private readonly DelegateCommand _openInvoiceReportCommand;
        private readonly DelegateCommand _openNavBoxNavSyncReportCommand;

        private readonly DelegateCommand _openSubscriptionCertificateCommand;

        private readonly DelegateCommand _getAisCommand;
        private readonly DelegateCommand _startEditingSpeedRangeCommand;
        private readonly DelegateCommand _saveSpeedRangeCommand;
        private readonly DelegateCommand _cancelSpeedRangeCommand;
        private readonly DelegateCommand _historicalReportCommand;
        private readonly DelegateCommand _noonReportCommand;
        private readonly DelegateCommand _sendNoonReportCommand;
        private readonly DelegateCommand _customPositionReportCommand;

        private readonly DelegateCommand _viewShipmentCommand;
        private readonly DelegateCommand _closeShipmentDetailsCommand;
        private readonly DelegateCommand _markShipmentAsOnBoardCommand;
        private readonly DelegateCommand _openTrackingLinkCommand;
        private readonly DelegateCommand _cloneSpeedRangeCommand;
        private readonly DelegateCommand _showTargetCommand;
        /// <summary>
        /// Every handler reads VesselModel through this reference when it runs, not when the
        /// command was built, so a command always acts on the vessel that is current at that
        /// moment.
        /// </summary>
        private readonly VesselViewModel _vesselViewModel;

        /// <summary>
        /// Edit-mode flags are set by the start commands and cleared by cancel or by a successful
        /// save; a failed save leaves them set.
        /// </summary>
        private bool _isEditingNavboxUpdateMaxSize;
        private bool _isEditingSpeedRange;
        private bool _isSavingSpeedRanges;
        private bool _isSavingShipmentOnboard;

        /// <summary>
        /// One busy flag shared by the report, certificate, invoice and ADP key commands; each sets
        /// it before its work starts and clears it in its own finally block.
        /// </summary>
        private bool _isLoadingData;

        /// <summary>
        /// Filled by ShowAdpKeys and set back to null whenever the vessel changes, so keys shown
        /// always belong to the vessel they were fetched for.
        /// </summary>
        private AdpKeysInfoViewModel _adpKeysInfo;

        /// <summary>
        /// Written only in DeactivateInternal and read only in ActivateInternal; it is null until
        /// the first deactivation, so the first activation reactivates nothing.
        /// </summary>
        private ModuleActivatorDeactivator _lastActiveModule;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the sub-module activators, subscribes to vessel changes and then creates the
        /// commands; all activators receive the same VesselViewModel, so they share its current
        /// vessel.
        /// </summary>
        public VesselReportsSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            EcdisInfoActivatorDeactivator = new EcdisInfoActivatorDeactivator(vesselViewModel);
            PositionReportActivatorDeactivator = new PositionReportActivatorDeactivator(vesselViewModel);
            OtherReportActivatorDeactivator = new OtherReportActivatorDeactivator(vesselViewModel);
            CostInfoActivatorDeactivator = new CostInfoActivatorDeactivator(vesselViewModel);
            // These two activators also receive this view model, unlike the others, which get only
            // the vessel view model.
            NavSyncNavBoxActivatorDeactivator = new NavSyncNavBoxActivatorDeactivator(this, _vesselViewModel);
            SpeedRangeActivatorDeactivator = new SpeedRangeActivatorDeactivator(this, _vesselViewModel);
            ShipmentsActivatorDeactivator = new ShipmentsActivatorDeactivator(vesselViewModel);
            InvoicesActivatorDeactivator = new InvoicesActivatorDeactivator(vesselViewModel);

            // Any vessel change resets report state, recomputes the NavSync/NavBox tab, and
            // refreshes AIS and NavBox data only where they are currently shown; the cached ADP
            // keys belong to the old vessel, so they are dropped.
            vesselViewModel.PropertyChanged += (sender, args) =>
            {
                // Changes to any other property of the vessel view model are ignored, so the reset
                // and reloads run once per vessel switch.
                if (args.PropertyName != "VesselModel")
                    return;
                // Reset runs before the refreshes below, so they repopulate a clean sub-model
                // rather than mixing with the previous vessel's values.
                _vesselViewModel.VesselModel.VesselReportsSubModel.ResetValues();
                // Both updates only raise change notifications, so the view re-reads the tab's
                // visibility and label for the new vessel's detail and transport settings.
                UpdateNavSyncNavBoxTabAvailability();
                UpdateNavSyncNavBoxTabName();
                // AIS targets are reloaded for the new vessel only while the AIS toggle is on;
                // with it off, nothing is fetched until GetAis shows them again.
                if (_vesselViewModel.VesselModel.VesselReportsSubModel.IsAisDataVisible)
                    _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateAisData(_vesselViewModel.VesselDataTimeMax);
                // NavBox/NavSync info is fetched over the vessel's data time range only while that
                // sub-module is active; otherwise this handler does not fetch it.
                if (NavSyncNavBoxActivatorDeactivator.IsActivated)
                    _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateNavBoxNavSyncInfo(_vesselViewModel.VesselDataTimeMin, _vesselViewModel.VesselDataTimeMax);
                AdpKeysInfo = null;
            };
            // The field already holds zero, so this assignment raises no notification; it only
            // makes the starting tab explicit.
            SelectedTabIndex = 0;
            // Each command wraps one private handler that receives the binding's parameter;
            // several handlers treat that parameter as an optional Action to run after their work
            // succeeds, or as the item to act on.
            _sendNavBoxUpdateCommand = new DelegateCommand(SendNavBoxUpdateRequest);
            _startEditingNavBoxUpdateMaxSizeCommand = new DelegateCommand(StartEditingNavBoxUpdateMaxSize);
            _commitEditingNavBoxUpdateMaxSizeCommand = new DelegateCommand(CommitEditingNavBoxUpdateMaxSize);
            _cancelEditingNavBoxUpdateMaxSizeCommand = new DelegateCommand(CancelEditingNavBoxUpdateMaxSize);
            _openPositionReportCommand = new DelegateCommand(OpenPositionReport);
            _openOtherReportCommand = new DelegateCommand(OpenOtherReport);
            _openInvoiceReportCommand = new DelegateCommand(OpenInvoiceReport);
            _openNavBoxNavSyncReportCommand = new DelegateCommand(OpenNavBoxNavSyncReport);
            _openSubscriptionCertificateCommand = new DelegateCommand(OpenSubscriptionCertificate);
            _getAisCommand = new DelegateCommand(GetAis);
            _startEditingSpeedRangeCommand = new DelegateCommand(StartEditingSpeedRange);
            _saveSpeedRangeCommand = new DelegateCommand(SaveSpeedRange);
            _cancelSpeedRangeCommand = new DelegateCommand(CancelSpeedRange);
            _cloneSpeedRangeCommand = new DelegateCommand(CloneSpeedRange);
            _historicalReportCommand = new DelegateCommand(HistoricalReport);
            _noonReportCommand = new DelegateCommand(NoonReport);
            _sendNoonReportCommand = new DelegateCommand(SendNoonReport);
            _customPositionReportCommand = new DelegateCommand(OpenCustomPositionReport);
            _viewShipmentCommand = new DelegateCommand(ViewShipment);
            _closeShipmentDetailsCommand = new DelegateCommand(CloseShipmentDetail);
            _markShipmentAsOnBoardCommand = new DelegateCommand(MarkShipmentAsOnBoard);
            _openTrackingLinkCommand = new DelegateCommand(OpenTrackingLink);
            // Unlike the other commands, this one is stored in an auto-property with a private
            // setter rather than a readonly field.
            ShowAdpKeysCommand = new DelegateCommand(ShowAdpKeys);
            _showTargetCommand = new DelegateCommand(ShowTarget);
        }

        #endregion

        #region Public members

        /// <summary>
        /// Change detection compares references, so assigning a different list object raises a
        /// notification even when it holds the same items.
        /// </summary>
        public IList SelectedShipment
        {
            get
            {
                return _selectedShipment;
            }
            set
            {
                if (_selectedShipment != value)
                {
                    _selectedShipment = value;
                    RaisePropertyChanged("SelectedShipment");
                }
            }
        }

        /// <summary>
        /// A non-null value is the shipment whose details are shown; CloseShipmentDetail sets it
        /// back to null. MarkShipmentAsOnBoard edits the shown object in place and raises this
        /// property's notification by hand.
        /// </summary>
        public ShipmentViewModel SelectedShipmentWithDetail
        {
            get
            {
                return _selectedShipmentWithDetail;
            }
            set
            {
                if (_selectedShipmentWithDetail != value)
                {
                    _selectedShipmentWithDetail = value;
                    RaisePropertyChanged("SelectedShipmentWithDetail");
                }
            }
        }

        /// <summary>
        /// The setter raises the notification only when the index actually changes.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                if (_selectedTabIndex != value)
                {
                    _selectedTabIndex = value;
                    RaisePropertyChanged("SelectedTabIndex");
                }
            }
        }

        public string NavSyncNavBoxTabName
        {
            get
            {
                return _navSyncNavBoxTabName;
            }
            private set
            {
                // Ordinal compare avoids raising a change notification when the same label is set
                // again.
                if (string.CompareOrdinal(_navSyncNavBoxTabName, value) == 0)
                    return;
                _navSyncNavBoxTabName = value;
                RaisePropertyChanged("NavSyncNavBoxTabName");
            }
        }

        /// <summary>
        /// Bound by the view as the busy state; the background tasks write it from their own
        /// threads.
        /// </summary>
        public bool IsLoadingData
        {
            get { return _isLoadingData; }
            set
            {
                if (_isLoadingData != value)
                {
                    _isLoadingData = value;
                    RaisePropertyChanged("IsLoadingData");
                }
            }
        }

        /// <summary>
        /// Read by the view; only ShowAdpKeys and the vessel-change handler write it, which is why
        /// the setter is private.
        /// </summary>
        public AdpKeysInfoViewModel AdpKeysInfo
        {
            get
            {
                return _adpKeysInfo;
            }
            // Raises the notification even when the value is unchanged, so resetting to null
            // always refreshes the view.
            private set
            {
                _adpKeysInfo = value;
                RaisePropertyChanged("AdpKeysInfo");
            }
        }

        /// <summary>
        /// Every availability flag here reads the configuration each time it is read; apart from
        /// IsNavSyncNavBoxAvailable, no notification for them is raised in this class.
        /// </summary>
        public bool IsNavBoxInformationAvailable
        {
            // These availability flags are read-only and depend only on the working mode, so each
            // feature is off while offline.
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public bool IsEditingNavBoxUpdateMaxSizeAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public bool IsNavSyncNavBoxReportsAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        /// <summary>
        /// Set by StartEditingNavBoxUpdateMaxSize and cleared by cancel or by a commit whose save
        /// returned true.
        /// </summary>
        public bool IsEditingNavBoxUpdateMaxSize
        {
            get { return _isEditingNavboxUpdateMaxSize; }
            set
            {
                if (_isEditingNavboxUpdateMaxSize != value)
                {
                    _isEditingNavboxUpdateMaxSize = value;
                    RaisePropertyChanged("IsEditingNavBoxUpdateMaxSize");
                }
            }
        }

        /// <summary>
        /// Set by StartEditingSpeedRange and cleared by cancel or by a save that returned true.
        /// </summary>
        public bool IsEditingSpeedRange
        {
            get { return _isEditingSpeedRange; }
            set
            {
                if (_isEditingSpeedRange != value)
                {
                    _isEditingSpeedRange = value;
                    RaisePropertyChanged("IsEditingSpeedRange");
                }
            }
        }

        /// <summary>
        /// True while a save task runs; it is cleared in that task's finally block whether the save
        /// succeeded, failed or threw.
        /// </summary>
        public bool IsSavingSpeedRanges
        {
            get { return _isSavingSpeedRanges; }
            set
            {
                if (_isSavingSpeedRanges != value)
                {
                    _isSavingSpeedRanges = value;
                    RaisePropertyChanged("IsSavingSpeedRanges");
                }
            }
        }

        /// <summary>
        /// True while the mark-as-onboard task runs, and cleared in that task's finally block.
        /// </summary>
        public bool IsSavingShipmentOnboard
        {
            get { return _isSavingShipmentOnboard; }
            set
            {
                if (_isSavingShipmentOnboard != value)
                {
                    _isSavingShipmentOnboard = value;
                    RaisePropertyChanged("IsSavingShipmentOnboard");
                }
            }
        }

        public bool IsSubscriptionSertificateAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public bool IsCostAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        /// <summary>
        /// Re-read by the view when UpdateNavSyncNavBoxTabAvailability raises its notification
        /// after a vessel change. For example, offline over the NavBox transport with
        /// CanUpdateNavBoxManually false, the result is false, and it is also false while no vessel
        /// detail is loaded.
        /// </summary>
        public bool IsNavSyncNavBoxAvailable
        {
            get 
            { 
                // Online the tab is always available; offline it is available only over the NavBox
                // transport and for a vessel that allows manual NavBox updates.
                return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode ||
                       (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode && 
                        OfflineTransportManager.OfflineTransportType.NavBox == OfflineTransportManager.Instance.TransportType && 
                        _vesselViewModel != null && _vesselViewModel.VesselModel.VesselDetail != null && _vesselViewModel.VesselModel.VesselDetail.CanUpdateNavBoxManually);
            }
        }

        public bool IsPositionAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public bool IsEcdisInfoAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public bool IsOperationalReportsAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public bool IsInvoicesAvailable
        {
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        /// <summary>
        /// Each activator property is assigned once in the constructor; DeactivateInternal checks
        /// five of them to decide which one to remember.
        /// </summary>
        public ModuleActivatorDeactivator EcdisInfoActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator PositionReportActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator OtherReportActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator CostInfoActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator NavSyncNavBoxActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator SpeedRangeActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator ShipmentsActivatorDeactivator { get; private set; }

        public ModuleActivatorDeactivator InvoicesActivatorDeactivator { get; private set; }

        /// <summary>
        /// The command properties expose the readonly fields as ICommand, so the view can execute
        /// them but cannot replace them.
        /// </summary>
        public ICommand SendNavBoxUpdateCommand
        {
            get { return _sendNavBoxUpdateCommand; }
        }

        public ICommand StartEditingNavBoxUpdateMaxSizeCommand
        {
            get { return _startEditingNavBoxUpdateMaxSizeCommand; }
        }

        public ICommand CommitEditingNavBoxUpdateMaxSizeCommand
        {
            get { return _commitEditingNavBoxUpdateMaxSizeCommand; }
        }

        public ICommand CancelEditingNavBoxUpdateMaxSizeCommand
        {
            get { return _cancelEditingNavBoxUpdateMaxSizeCommand; }
        }

        public ICommand OpenPositionReportCommand
        {
            get { return _openPositionReportCommand; }
        }

        public ICommand OpenOtherReportCommand
        {
            get { return _openOtherReportCommand; }
        }

        public ICommand OpenInvoiceReportCommand
        {
            get { return _openInvoiceReportCommand; }
        }

        public ICommand OpenNavBoxNavSyncReportCommand
        {
            get { return _openNavBoxNavSyncReportCommand; }
        }

        public ICommand OpenSubscriptionCertificateCommand
        {
            get { return _openSubscriptionCertificateCommand; }
        }

        public ICommand GetAisCommand
        {
            get { return _getAisCommand; }
        }

        public ICommand StartEditingSpeedRangeCommand
        {
            get { return _startEditingSpeedRangeCommand; }
        }

        public ICommand SaveSpeedRangeCommand
        {
            get { return _saveSpeedRangeCommand; }
        }

        public ICommand CancelSpeedRangeCommand
        {
            get { return _cancelSpeedRangeCommand; }
        }

        public ICommand CloneSpeedRangeCommand
        {
            get { return _cloneSpeedRangeCommand; }
        }

        public ICommand HistoricalReportCommand
        {
            get { return _historicalReportCommand; }
        }

        public ICommand NoonReportCommand
        {
            get { return _noonReportCommand; }
        }

        public ICommand SendNoonReportCommand
        {
            get { return _sendNoonReportCommand; }
        }

        public ICommand CustomPositionReportCommand
        {
            get { return _customPositionReportCommand; }
        }

        public ICommand ViewShipmentCommand
        {
            get { return _viewShipmentCommand; }
        }

        public ICommand CloseShipmentDetailCommand
        {
            get { return _closeShipmentDetailsCommand; }
        }

        public ICommand MarkShipmentAsOnBoardCommand
        {
            get { return _markShipmentAsOnBoardCommand; }
        }

        public ICommand OpenTrackingLinkCommand
        {
            get { return _openTrackingLinkCommand; }
        }

        public ICommand ShowAdpKeysCommand { get; private set; }

        public ICommand ShowTargetCommand
        {
            get { return _showTargetCommand; }
        }

        public void LazyUpdate()
        {
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Reactivates only the module remembered by the last DeactivateInternal; the remembered
        /// value is not cleared here, so later activations reuse it until the next deactivation
        /// overwrites it.
        /// </summary>
        protected override void ActivateInternal()
        {
            // Null when nothing remembered was active at the last deactivation, in which case no
            // sub-module is reactivated.
            if (_lastActiveModule != null)
                _lastActiveModule.Activate();
        }

        /// <summary>
        /// Worked case: cost info inactive and NavSync/NavBox active, so NavSync/NavBox is
        /// remembered and asked to deactivate with the caller's postDeactivationAction. If it
        /// returns false, this method returns false with that module's reactivation action; if it
        /// returns true, the action is set to null and true is returned.
        /// </summary>
        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            // Remembers which sub-module was active, checked in this fixed order, so
            // ActivateInternal can reactivate the same one later; the position, other-report and
            // ECDIS modules are not remembered.
            if (CostInfoActivatorDeactivator.IsActivated)
                _lastActiveModule = CostInfoActivatorDeactivator;
            else if (NavSyncNavBoxActivatorDeactivator.IsActivated)
                _lastActiveModule = NavSyncNavBoxActivatorDeactivator;
            else if (SpeedRangeActivatorDeactivator.IsActivated)
                _lastActiveModule = SpeedRangeActivatorDeactivator;
            else if (ShipmentsActivatorDeactivator.IsActivated)
                _lastActiveModule = ShipmentsActivatorDeactivator;
            else if (InvoicesActivatorDeactivator.IsActivated)
                _lastActiveModule = InvoicesActivatorDeactivator;
            else
                _lastActiveModule = null;
            // With nothing remembered, no sub-module is asked to deactivate, and the tab itself
            // accepts deactivation straight away.
            if (_lastActiveModule != null)
            {
                // If the remembered module refuses to deactivate, the whole tab stays active;
                // reactivationAction is then whatever that module supplied.
                if (!_lastActiveModule.Deactivate(postDeactivationAction, out reactivationAction))
                    return false;
            }
            // Only reached when no module vetoed, so the caller gets no reactivation action from
            // this level.
            reactivationAction = null;
            // True tells the base class that this tab accepts deactivation.
            return true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only raises the notification; the value itself is computed each time by the
        /// IsNavSyncNavBoxAvailable getter.
        /// </summary>
        private void UpdateNavSyncNavBoxTabAvailability()
        {
            RaisePropertyChanged("IsNavSyncNavBoxAvailable");
        }

        /// <summary>
        /// The label is "NavBox" when the vessel has NavBoxes online, or offline over the NavBox
        /// transport with manual updates allowed; otherwise "NavSync", and the combined name while
        /// no vessel detail is loaded.
        /// </summary>
        private void UpdateNavSyncNavBoxTabName()
        {
            if (_vesselViewModel.VesselModel == null || _vesselViewModel.VesselModel.VesselDetail == null)
            {
                NavSyncNavBoxTabName = "NavSync/NavBox";
                return;
            }
            // Worked cases: online with HasNavBoxes true gives "NavBox"; online without NavBoxes
            // gives "NavSync"; offline over a transport other than NavBox gives "NavSync" even
            // when the vessel has NavBoxes.
            if (ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode && _vesselViewModel.VesselModel.VesselDetail.HasNavBoxes
                || ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode
                    && OfflineTransportManager.OfflineTransportType.NavBox == OfflineTransportManager.Instance.TransportType
                    && _vesselViewModel != null && _vesselViewModel.VesselModel.VesselDetail != null && _vesselViewModel.VesselModel.VesselDetail.CanUpdateNavBoxManually)
            {
                NavSyncNavBoxTabName = "NavBox";
                return;
            }
            NavSyncNavBoxTabName = "NavSync";
        }

        /// <summary>
        /// Resets the edited update size to its default through NavSyncInfo; each link of the chain
        /// is checked, so with no NavSync info loaded it does nothing.
        /// CancelEditingNavBoxUpdateMaxSize is its only caller.
        /// </summary>
        private void UpdateNavBoxUpdateMaxSize()
        {
            if (_vesselViewModel.VesselModel != null && _vesselViewModel.VesselModel.VesselReportsSubModel != null
                && _vesselViewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo != null && _vesselViewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo.NavSyncInfo != null)
            {
                _vesselViewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo.NavSyncInfo.SetDefaultNavBoxUpdateMaxSize();
            }
        }

        /// <summary>
        /// Does nothing without a vessel detail. The vessel name and email are read before the task
        /// is built, because the confirmation text needs them on the calling thread.
        /// </summary>
        private void SendNavBoxUpdateRequest(object parameter)
        {
            if (_vesselViewModel == null || _vesselViewModel.VesselModel == null || _vesselViewModel.VesselModel.VesselDetail == null)
                return;
            var vesselName = _vesselViewModel.VesselModel.VesselDetail.Name;
            var vesselEmail = _vesselViewModel.VesselModel.VesselDetail.Email;
            // The task is built up front but not started, so the same body serves both the
            // confirmed and the unconfirmed path below.
            var sendTask = new Task(
                () =>
                {
                    try
                    {
                        // Runs on the task's thread; the result chooses which text, caption and
                        // icon the dialog shows.
                        var res = _vesselViewModel.VesselModel.VesselReportsSubModel.SendUpdateCommandToNavBox();
                        var msg = "Failed to send update request to the NavBox";
                        var caption = "Error";
                        var icon = MessageBoxEx.IconType.Error;
                        // Anything not matched below, including unknown results, keeps the generic
                        // failure message with the Error caption and icon.
                        switch (res)
                        {
                            // Success clears the icon and uses a success caption; the outcomes not
                            // listed here keep the defaults set above.
                            case UpdateNavboxCommandResultEnum.Succeeded:
                                caption = "Succeeded";
                                msg = "Command for chart update to the NavBox has been sent";
                                icon = MessageBoxEx.IconType.None;
                                break;
                            case UpdateNavboxCommandResultEnum.NoChangesFound:
                                // An empty caption and no icon mark "no changes" as neither
                                // success nor error.
                                caption = string.Empty;
                                msg = "No changes found";
                                icon = MessageBoxEx.IconType.None;
                                break;
                            // Both of these outcomes replace only the text and keep the Error
                            // caption and icon.
                            case UpdateNavboxCommandResultEnum.NoNavBoxesFound:
                                msg = "No NavBox found for this vessel";
                                break;
                            case UpdateNavboxCommandResultEnum.UpdatingBlocked:
                                msg = "Updating of this NavBox is disabled";
                                break;
                        }
                        // A parameter that is not an Action still skips the confirmation, but
                        // nothing runs after the dialog closes.
                        var onClosedAction = parameter as Action;
                        MessageBoxEx.ShowDialog(msg, caption, MessageBoxEx.MessageBoxExButton.Ok, icon, button =>
                        {
                            if (onClosedAction != null)
                                onClosedAction();
                        });
                    }
                    catch (Exception exception)
                    {
                        // A failure in the request or the dialog is only logged; the user sees no
                        // error message in that case.
                        Logger.Log(Logger.LoggingType.Error, "[VesselReportsSubViewModel.SendNavBoxUpdateRequest.Task]", string.Empty, exception);
                    }
                });
            // With no parameter the user must confirm first and the task starts only on OK; with a
            // parameter (an optional Action run after the result dialog closes) the request is
            // sent at once without asking.
            if (parameter == null)
            {
                // The confirmation names the vessel and the email address that will receive the
                // notification.
                MessageBoxEx.ShowDialog(string.Format("Please confirm that you want to send a chart update request to the NavBox on {0}." +
                                                      "\nAn email notification will be sent to {1} when the new charts are ready on the NavBox", vesselName, vesselEmail), "Please confirm", MessageBoxEx.MessageBoxExButton.OkCancel, MessageBoxEx.IconType.Confirm, button =>
                                                      {
                                                          // Cancel, or any button other than OK, leaves the
                                                          // task unstarted, so no request is sent.
                                                          if (button != MessageBoxEx.Buttons.Ok)
                                                              return;
                                                          sendTask.Start();
                                                      });
                return;
            }
            sendTask.Start();
        }

        /// <summary>
        /// Only switches the view into edit mode; no copy of the current value is kept, so
        /// cancelling restores the default size rather than the value shown before editing.
        /// </summary>
        private void StartEditingNavBoxUpdateMaxSize(object parameter)
        {
            IsEditingNavBoxUpdateMaxSize = true;
        }

        /// <summary>
        /// Only switches the view into edit mode; cancelling reloads the ranges rather than
        /// restoring a saved copy.
        /// </summary>
        private void StartEditingSpeedRange(object parameter)
        {
            IsEditingSpeedRange = true;
        }

        /// <summary>
        /// The optional Action parameter runs only after a successful save, so a caller waiting for
        /// the save goes on only when the ranges were stored.
        /// </summary>
        private void SaveSpeedRange(object parameter)
        {
            // The saving flag is set on the caller's thread and cleared in finally, so it drops
            // after both success and failure.
            IsSavingSpeedRanges = true;
            var saveTask =
                new Task(
                    () =>
                    {
                        try
                        {
                            // Runs on the task's thread; the sub-model reports the outcome as a
                            // bool.
                            if (_vesselViewModel.VesselModel.VesselSpeedRangeSubModel.SaveSpeedRangesInfo())
                            {
                                // Editing mode is left only when the save succeeded; on failure
                                // the user stays in edit mode with the values kept. A leave that
                                // waited for this save (an Action parameter) goes on.
                                IsEditingSpeedRange = false;
                                (parameter as Action)?.Invoke();
                                return;
                            }
                            // A save that returns false shows this dialog; an exception thrown by
                            // the save is not caught here, but the finally block below still
                            // clears the saving flag.
                            MessageBoxEx.ShowDialog("Failed to save speed ranges settings", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }
                        finally
                        {
                            IsSavingSpeedRanges = false;
                        }
                    });
            saveTask.Start();
        }

        /// <summary>
        /// Clears edit mode first and then reloads the ranges from the sub-model.
        /// </summary>
        private void CancelSpeedRange(object parameter)
        {
            IsEditingSpeedRange = false;
            // Reloads the ranges so unsaved edits are discarded.
            _vesselViewModel.VesselModel.VesselSpeedRangeSubModel.UpdateRange();
        }

        /// <summary>
        /// Opens the clone dialog modally; its view model gets both the vessel view model and the
        /// window, and this method returns only after the dialog closes.
        /// </summary>
        private void CloneSpeedRange(object parameter)
        {
            var window = new ChooseVesselSettingsPanel();
            var viewModel = new VesselSpeedRangeCloneViewModel(_vesselViewModel, window);
            window.DataContext = viewModel;
            window.ShowDialog();
        }

        /// <summary>
        /// The Closed handler is attached before ShowDialog, so the report is requested only after
        /// the period dialog has closed and the user confirmed it.
        /// </summary>
        private void HistoricalReport(object parameter)
        {
            PeriodSelectionDialog window = new PeriodSelectionDialog("Choose parameters", true, true);
            window.Closed += (o2, args2) =>
            {
                // DialogResult is nullable; only an explicit true goes on, so cancelling or
                // closing the window does nothing.
                if (window.DialogResult != true)
                    return;
                // Set on the UI thread before the task starts, so the busy state shows at once;
                // the finally block inside the task clears it.
                IsLoadingData = true;
                var getReportTask = new Task(() =>
                {
                    try
                    {
                        // A vessel without an Id is queried as zero.
                        var data = UserConfigurationManager.Instance.GetVesselHistoricSpeedDistributionReport(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(),
                            window.PeriodStart, window.PeriodEnd);
                        // Deferred query: the range items are only read when the report window
                        // enumerates them.
                        IEnumerable<RangeInfo> rangeInfos =
                            data.SpeedRangeItems.Select(
                                speedRangeInfo => new RangeInfo
                                {
                                    RangeStart = speedRangeInfo.RangeStart.GetValueOrDefault(),
                                    RangeColor = ColorTools.IntToColor(speedRangeInfo.RangeColor.GetValueOrDefault())
                                });
                        // No statistics means the period has nothing to report, shown as info
                        // rather than an error.
                        if (data.SpeedRangeStatisticsContainers == null)
                        {
                            // This return still passes through finally, which clears the flag
                            // again.
                            MessageBoxEx.ShowDialog("No data found", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
                            IsLoadingData = false;
                            return;
                        }
                        // Cleared before the window opens, because the report window is modal and
                        // would otherwise keep the busy state on screen while it stays open.
                        IsLoadingData = false;
                        // The report window opens only when this code runs off the UI thread,
                        // which holds when it runs inside the started task.
                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // Built on the dispatcher thread and reads the vessel name at that
                                // moment; the range colours are produced from the deferred query
                                // when the window enumerates them.
                                var reportWindow = new VesselOperationalReportWindow(_vesselViewModel.VesselModel.VesselDetail.Name, rangeInfos,
                                                                                     data.SpeedRangeStatisticsContainers, data.ReportData);
                                reportWindow.ShowDialog();
                            }));
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any failure, including a null result from the report call, ends here;
                        // the dialog shows the exception's message and the full exception is
                        // logged.
                        MessageBoxEx.ShowDialog(string.Format("Failed to retrieve historical report: {0}", exception.Message), "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        Logger.Log(Logger.LoggingType.Error, "[VesselReportsSubViewModel.HistoricalReport.Task]", string.Empty, exception);
                    }
                    finally
                    {
                        IsLoadingData = false;
                    }
                });
                getReportTask.Start();
            };
            window.ShowDialog();
        }

        /// <summary>
        /// Follows the same pattern as HistoricalReport, but the period dialog is built with a
        /// different second flag and the result opens the noon report window.
        /// </summary>
        private void NoonReport(object parameter)
        {
            PeriodSelectionDialog window = new PeriodSelectionDialog("Choose parameters", true, false);
            window.Closed += (o2, args2) =>
            {
                if (window.DialogResult != true)
                    return;
                // Set before the task starts and cleared again in its finally block on every path.
                IsLoadingData = true;
                var getReportTask = new Task(() =>
                {
                    try
                    {
                        var vesselNoonReport =
                            UserConfigurationManager.Instance.GetVesselNoonReport(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(),
                                                                                  window.PeriodStart,
                                                                                  window.PeriodEnd);
                        // A missing or empty result is reported as noon reporting not activated
                        // for the vessel.
                        if (vesselNoonReport == null || vesselNoonReport.ReportItems == null || vesselNoonReport.ReportItems.Count == 0)
                        {
                            // An Info icon is used with an Error caption, the same as for an empty
                            // historical report.
                            MessageBoxEx.ShowDialog("Noon report not activated for this vessel", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
                            IsLoadingData = false;
                            return;
                        }
                        // Formats the period title, e.g. "05-Mar-2024  -  12-Mar-2024", with two
                        // spaces either side of the dash.
                        var periodString = string.Format("{0:dd-MMM-yyyy}  -  {1:dd-MMM-yyyy}", window.PeriodStart, window.PeriodEnd);
                        IsLoadingData = false;
                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var reportWindow = new VesselNoonReportWindow(periodString, 
                                                                              _vesselViewModel.VesselModel.VesselDetail.Name, 
                                                                              vesselNoonReport.ReportData, 
                                                                              vesselNoonReport);
                                // The report window receives its DataContext here, built from the
                                // additional fields of the same report result.
                                var dataContext = new VesselNoonReportViewModel(vesselNoonReport.AdditionalFields);
                                reportWindow.DataContext = dataContext;
                                reportWindow.ShowDialog();
                            }));
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBoxEx.ShowDialog(string.Format("Failed to retrieve noon report: {0}", exception.Message), "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        Logger.Log(Logger.LoggingType.Error, "[VesselReportsSubViewModel.NoonReport.Task]", string.Empty, exception);
                    }
                    finally
                    {
                        IsLoadingData = false;
                    }
                });
                getReportTask.Start();
            };
            window.ShowDialog();
        }

        /// <summary>
        /// Opens the noon report form modally; OwnerWindow is set before showing, so the view model
        /// can refer to the window it runs in.
        /// </summary>
        private void SendNoonReport(object parameter)
        {
            var vm = new SendNoonReportViewModel(_vesselViewModel);
            var window = new FillNoonReportPanel();
            window.DataContext = vm;
            vm.OwnerWindow = window;
            window.ShowDialog();
        }

        /// <summary>
        /// Saves the edited update size in the background; the optional Action parameter lets a
        /// caller go on only after the save has succeeded.
        /// </summary>
        private void CommitEditingNavBoxUpdateMaxSize(object parameter)
        {
            // Does nothing unless NavSync info is loaded for the current vessel.
            if (_vesselViewModel == null || _vesselViewModel.VesselModel == null || _vesselViewModel.VesselModel.VesselReportsSubModel == null
                 || _vesselViewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo == null || _vesselViewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo.NavSyncInfo == null)
            {
                return;
            }

            Task saveMaxUpdateSizeTask = new Task(() =>
            {
                try
                {
                    // Runs on the task's thread; false means the size was not stored, and edit
                    // mode is kept.
                    bool res = _vesselViewModel.VesselModel.VesselReportsSubModel.SetNavBoxMaxUpdateSize();
                    if (!res)
                    {
                        MessageBoxEx.ShowDialog("Failed to set max update size", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    // Editing ends and the optional Action parameter runs only after a successful
                    // save; a failure keeps the editor open.
                    IsEditingNavBoxUpdateMaxSize = false;
                    var delt = parameter as Action;
                    if (delt != null)
                        delt();
                }
                catch (Exception ex)
                {
                    // An exception is only logged; edit mode stays on and the user sees no
                    // message.
                    Logger.Log(Logger.LoggingType.Error, "[VesselReportsSubViewModel.CommitEditingNavBoxUpdateMaxSize.Task]", string.Empty, ex);
                }
            });
            saveMaxUpdateSizeTask.Start();
        }

        /// <summary>
        /// Restores the default before leaving edit mode, so the view never shows the discarded
        /// value after the editor closes.
        /// </summary>
        private void CancelEditingNavBoxUpdateMaxSize(object parameter)
        {
            // Restores the default max size so the edited value is discarded.
            UpdateNavBoxUpdateMaxSize();
            IsEditingNavBoxUpdateMaxSize = false;
        }

        /// <summary>
        /// A saved report entry supplies the period; any other parameter, including null, is
        /// ignored.
        /// </summary>
        private void OpenPositionReport(object parameter)
        {
            PositionReport savedInfo = parameter as PositionReport;
            if (savedInfo == null)
                return;
            OpenPositionReport(savedInfo.From, savedInfo.To);
        }

        /// <summary>
        /// Shared by saved and custom position reports; the disclaimer runs on the calling thread
        /// before any data is requested.
        /// </summary>
        private void OpenPositionReport(DateTime from, DateTime to)
        {
            // The disclaimer is shown at most once per configuration, and only when weather data
            // can appear in the report, through the user's subscription or the vessel's own
            // setting; the flag is set before showing so it is not shown again.
            if (
                !CurrentConfiguration.Instance.IsDorvinoDisclaimerHasBeenShown &&
                 (CurrentConfiguration.Instance.CurrentUser.IsWeatherInPositionReportSubscription ||
                  (_vesselViewModel.VesselModel != null && _vesselViewModel.VesselModel.VesselDetail != null && _vesselViewModel.VesselModel.VesselDetail.IsHasWeatherInPositionReport)))
            {
                CurrentConfiguration.Instance.IsDorvinoDisclaimerHasBeenShown = true;
                var window = new DorvinoDisclaimer();
                window.ShowDialog();
            }
            // ShowDialog blocks, so the busy flag is set only after the disclaimer has been
            // closed.
            IsLoadingData = true;
            Task openPositionReportTask = new Task(() =>
            {
                try
                {
                    string path = null;
                    // Runs on the task's thread; null data leaves path null, which the check below
                    // reports.
                    byte[] data = _vesselViewModel.VesselModel.VesselReportsSubModel.GetPositionReportData(from, to);
                    if (data != null)
                    {
                        var tempPath = UserConfigurationManager.Instance.GetTempFolderPath();
                        // Picks the first free temp file name, e.g. PositionReport.xlsx, then
                        // "PositionReport (1).xlsx", "PositionReport (2).xlsx", so an earlier
                        // report still open in another program is not overwritten.
                        int i = -1;
                        do
                        {
                            i++;
                            path = tempPath + @"\PositionReport" + ((0 < i) ? (" (" + i + ")") : string.Empty) + ".xlsx";
                        } while (System.IO.File.Exists(path));
                        // The file is written whole before it is opened; a write failure is
                        // reported by the catch below as a failure to open.
                        System.IO.File.WriteAllBytes(path, data);
                    }
                    // Path stays null when the server returned no data, which is what this check
                    // reports as a load failure.
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    // Opens the file with whatever program the shell associates with its
                    // extension.
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to open report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsLoadingData = false;
                }
            });
            openPositionReportTask.Start();
        }

        /// <summary>
        /// Fetches a stored report by its Id and opens it under the name and extension given by the
        /// server.
        /// </summary>
        private void OpenOtherReport(object parameter)
        {
            AdditionalReportMetaInfoViewModel reportFileShortInfo = parameter as AdditionalReportMetaInfoViewModel;
            // A report without an Id cannot be fetched, so the command does nothing.
            if (reportFileShortInfo == null || reportFileShortInfo.Id == null)
                return;
            IsLoadingData = true;
            Task openPositionReportTask = new Task(() =>
            {
                try
                {
                    string path = null;
                    string reportFileName;
                    // The file name comes back through the out parameter together with the data.
                    byte[] data = _vesselViewModel.VesselModel.VesselReportsSubModel.GetReportFileFullInfo(reportFileShortInfo.Id.Value, out reportFileName);
                    // The server's file name supplies both the base name and extension; with no
                    // name returned the file is treated as not loaded.
                    if (data != null && !string.IsNullOrEmpty(reportFileName))
                    {
                        var tempPath = UserConfigurationManager.Instance.GetTempFolderPath();
                        int i = -1;
                        do
                        {
                            i++;
                            // Worked example: a returned name of "Voyage.csv" gives "Voyage.csv",
                            // then "Voyage (1).csv" if that name is taken, keeping the server's
                            // extension at the end.
                            path = tempPath + @"\" + System.IO.Path.GetFileNameWithoutExtension(reportFileName) + ((0 < i) ? (" (" + i + ")") : string.Empty) + System.IO.Path.GetExtension(reportFileName);
                        } while (System.IO.File.Exists(path));
                        System.IO.File.WriteAllBytes(path, data);
                    }
                    // Null when no data or no file name came back, so both cases show the load
                    // failure message.
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to open report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsLoadingData = false;
                }
            });
            openPositionReportTask.Start();
        }

        /// <summary>
        /// An explicit ShipmentViewModel parameter takes precedence over the current selection.
        /// </summary>
        private void ViewShipment(object parameter)
        {
            var shipmentInfo = parameter as ShipmentViewModel;
            if (shipmentInfo != null)
            {
                SelectedShipmentWithDetail = shipmentInfo;
                return;
            }
            // Without an explicit shipment, the first of the current selection is shown; an empty
            // selection or a non-shipment item does nothing.
            if (SelectedShipment == null || SelectedShipment.Count < 1)
                return;
            // Only the first selected item is used, even when several shipments are selected.
            var currShipmentInfo = SelectedShipment[0] as ShipmentViewModel;
            if (currShipmentInfo == null)
                return;
            SelectedShipmentWithDetail = currShipmentInfo;
        }

        /// <summary>
        /// Setting null closes the details view; the list selection is left unchanged.
        /// </summary>
        private void CloseShipmentDetail(object parameter)
        {
            SelectedShipmentWithDetail = null;
        }

        /// <summary>
        /// Works on the shipment whose details are shown, not on the list selection.
        /// </summary>
        private void MarkShipmentAsOnBoard(object parameter)
        {
            // Nothing to mark unless a shipment's details are open.
            if (SelectedShipmentWithDetail == null)
                return;
            // Set before the task starts and cleared in its finally block on every path.
            IsSavingShipmentOnboard = true;
            var markShipmentAsOnBoardTask = new Task(() =>
            {
                try
                {
                    // A shipment without an Id is sent as zero.
                    var res = _vesselViewModel.VesselModel.VesselReportsSubModel.MarkShipmentAsOnBoard(SelectedShipmentWithDetail.Id.GetValueOrDefault());
                    if (res)
                    {
                        // On success the button is disabled locally and the view refreshed,
                        // without reloading the shipment.
                        SelectedShipmentWithDetail.CanMarkOnBoard = false;
                        RaisePropertyChanged("SelectedShipmentWithDetail");
                    }
                    // Only reached with a false result, since a true result has already updated
                    // the shown shipment above.
                    if (!res)
                    {
                        MessageBoxEx.ShowDialog("Failed to mark shipment onboard", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                }
                catch (Exception)
                {
                    // An exception shows the same message as a false result and is not logged.
                    MessageBoxEx.ShowDialog("Failed to mark shipment onboard", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsSavingShipmentOnboard = false;
                }
            });
            markShipmentAsOnBoardTask.Start();
        }

        /// <summary>
        /// ADP keys are fetched in the background and published through AdpKeysInfo for the view.
        /// </summary>
        private void ShowAdpKeys(object parameter)
        {
            // The loaded keys are published through AdpKeysInfo and stay until the vessel changes;
            // failures leave the previous value in place.
            IsLoadingData = true;
            Task getAdpRsaKeysTask = new Task(() =>
            {
                try
                {
                    // Runs on the task's thread; null is treated as a failure and shows the error
                    // dialog.
                    var adpKeysInfo = _vesselViewModel.VesselModel.VesselReportsSubModel.GetAdpKeysInfo();
                    if (adpKeysInfo == null)
                    {
                        MessageBoxEx.ShowDialog("Failed to get ADP keys", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    AdpKeysInfo = adpKeysInfo;
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to get ADP keys", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsLoadingData = false;
                }
            });
            getAdpRsaKeysTask.Start();
        }

        private void OpenTrackingLink(object parameter)
        {
            // Runs off the UI thread and reads SelectedShipmentWithDetail when the task runs, so
            // the shipment shown at that moment is the one whose link is used.
            var openTrackingLinkTask = new Task(() =>
            {
                // Filled by TryCreate only when the link parses as an absolute URI.
                Uri trackingUri;
                // Only absolute http or https links are opened; anything else, including a
                // relative or unparsable link, is silently ignored so Process.Start is never
                // handed an arbitrary command or file path.
                if (!Uri.TryCreate(SelectedShipmentWithDetail.TrackingLink, UriKind.Absolute, out trackingUri)
                    || (trackingUri.Scheme != Uri.UriSchemeHttp && trackingUri.Scheme != Uri.UriSchemeHttps))
                    return;
                // The shell opens the normalised absolute URI, which hands it to the default
                // browser for http and https.
                Process.Start(trackingUri.AbsoluteUri);
            });
            openTrackingLinkTask.Start();
        }

        /// <summary>
        /// Reads the vessel's start date before the dialog opens, so a vessel model must be loaded
        /// when this command runs.
        /// </summary>
        private void OpenCustomPositionReport(object parameter)
        {
            // The vessel's start date is passed as the earliest selectable day of the period.
            PeriodSelectionDialog window = new PeriodSelectionDialog("Custom position report", false, false, _vesselViewModel.VesselModel.Vessel.StartDate);
            window.Closed +=
                (o2, args2) =>
                {
                    // Only an explicit true from the dialog requests the report; any other result
                    // does nothing.
                    if (window.DialogResult != true)
                        return;
                    // Reuses the saved-report path, so the weather disclaimer and temp file
                    // handling are the same.
                    OpenPositionReport(window.PeriodStart, window.PeriodEnd);
                };
            window.ShowDialog();
        }

        /// <summary>
        /// Any parameter that is not an InvoiceInfoViewModel, including null, leaves the command
        /// doing nothing.
        /// </summary>
        private void OpenInvoiceReport(object parameter)
        {
            InvoiceInfoViewModel invoice = parameter as InvoiceInfoViewModel;
            if (invoice == null)
                return;
            // Set before the task starts and cleared in its finally block on every path.
            IsLoadingData = true;
            Task openInvoiceReportTask = new Task(() =>
            {
                try
                {
                    string path = null;
                    // An invoice without an Id is requested as zero.
                    byte[] data = _vesselViewModel.VesselModel.VesselReportsSubModel.GetInvoiceReportData(invoice.Id.GetValueOrDefault());
                    // Null data leaves path null, so the check below shows the load failure
                    // message.
                    if (data != null)
                    {
                        var tempPath = UserConfigurationManager.Instance.GetTempFolderPath();
                        int i = -1;
                        do
                        {
                            i++;
                            // Same numbering as the other reports, e.g. Invoice.pdf, then "Invoice
                            // (1).pdf".
                            path = tempPath + @"\Invoice" + ((0 < i) ? (" (" + i + ")") : string.Empty) + ".pdf";
                        } while (System.IO.File.Exists(path));
                        System.IO.File.WriteAllBytes(path, data);
                    }
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    // Opens the written file with the program the shell associates with its
                    // extension.
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to open report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsLoadingData = false;
                }
            });
            openInvoiceReportTask.Start();
        }

        /// <summary>
        /// The whole NavSyncViewModel is passed to the sub-model, which builds the report request
        /// from it.
        /// </summary>
        private void OpenNavBoxNavSyncReport(object parameter)
        {
            NavSyncViewModel navSync = parameter as NavSyncViewModel;
            if (navSync == null)
                return;
            // Set before the task starts and cleared in its finally block on every path.
            IsLoadingData = true;
            Task openNavBoxNavSyncReportTask = new Task(() =>
            {
                try
                {
                    string path = null;
                    var data = _vesselViewModel.VesselModel.VesselReportsSubModel.GetNavBoxNavSyncReportData(navSync);
                    if (data != null)
                    {
                        var tempPath = UserConfigurationManager.Instance.GetTempFolderPath();
                        int i = -1;
                        do
                        {
                            i++;
                            // Same numbering as the other reports: NavSync.pdf, then "NavSync
                            // (1).pdf" and so on until a name is free.
                            path = tempPath + @"\NavSync" + ((0 < i) ? (" (" + i + ")") : string.Empty) + ".pdf";
                        } while (System.IO.File.Exists(path));
                        System.IO.File.WriteAllBytes(path, data);
                    }
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to open report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsLoadingData = false;
                }
            });
            openNavBoxNavSyncReportTask.Start();
        }

        /// <summary>
        /// Takes no parameter; the sub-model knows the current vessel, and the error texts name the
        /// certificate rather than a report.
        /// </summary>
        private void OpenSubscriptionCertificate(object parameter)
        {
            IsLoadingData = true;
            Task openSubscriptionCertificateTask = new Task(() =>
            {
                try
                {
                    string path = null;
                    // The certificate is fetched for the current vessel; a null result is reported
                    // as a failure to load.
                    var data = _vesselViewModel.VesselModel.VesselReportsSubModel.GetSubscriptionCertificate();
                    if (data != null)
                    {
                        var tempPath = UserConfigurationManager.Instance.GetTempFolderPath();
                        int i = -1;
                        do
                        {
                            i++;
                            // The first free name is used: SubscriptionCertificate.pdf, then
                            // "SubscriptionCertificate (1).pdf" and so on.
                            path = tempPath + @"\SubscriptionCertificate" + ((0 < i) ? (" (" + i + ")") : string.Empty) + ".pdf";
                        } while (System.IO.File.Exists(path));
                        System.IO.File.WriteAllBytes(path, data);
                    }
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBoxEx.ShowDialog("Failed to load certificate", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to open certificate", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsLoadingData = false;
                }
            });
            openSubscriptionCertificateTask.Start();
        }

        /// <summary>
        /// Keeps the visibility flag and the button label in step, so the label always names the
        /// action the next click will take.
        /// </summary>
        private void GetAis(object parameter)
        {
            // Toggles AIS: hiding only changes the flag and label, while showing also reloads
            // targets up to the latest vessel data time.
            if (_vesselViewModel.VesselModel.VesselReportsSubModel.IsAisDataVisible)
            {
                _vesselViewModel.VesselModel.VesselReportsSubModel.IsAisDataVisible = false;
                _vesselViewModel.VesselModel.VesselReportsSubModel.AisButtonName = "Show ais data";
                return;
            }
            _vesselViewModel.VesselModel.VesselReportsSubModel.IsAisDataVisible = true;
            _vesselViewModel.VesselModel.VesselReportsSubModel.AisButtonName = "Hide ais data";
            // The flag is set before the reload, so the vessel-change handler also reloads AIS
            // data if the vessel switches while the targets are shown.
            _vesselViewModel.VesselModel.VesselReportsSubModel.UpdateAisData(_vesselViewModel.VesselDataTimeMax);
        }

        /// <summary>
        /// Zooms the map to an AIS target through the vessel view model's location command; a
        /// target without a last position is ignored.
        /// </summary>
        private void ShowTarget(object parameter)
        {
            var target = parameter as TargetViewModel;
            if (target == null || target.LastPosition == null)
                return;
            // With no map command available, nothing is shown.
            var command = _vesselViewModel.ShowLocationRectCommand;
            if (command == null)
                return;

            // A missing latitude or longitude falls back to zero, so a half-filled position is
            // still framed rather than skipped.
            var targetLat = target.LastPosition.Latitude.GetValueOrDefault();
            var targetLon = target.LastPosition.Longitude.GetValueOrDefault();
            // Wraps the longitude into the -180..180 range before building the map location, so a
            // stored value such as 190 becomes -170.
            targetLon = GeoTools.MapLongitudeTo180_180(targetLon);
            var targetPosition = new global::MapControl.Location(targetLat, targetLon);
            // Frames the target by its rhumb-line points 500 away to the south-west (225°) and
            // north-east (45°), giving a box centred on the target with the SW corner first and
            // the NE corner second.
            var locationRect = new global::MapControl.LocationRect(GeoTools.GetRhumbDestination(targetPosition, 225, 500),
                GeoTools.GetRhumbDestination(targetPosition, 45, 500));
            // The command receives the rectangle and is responsible for moving the map to it.
            command.Execute(locationRect);
        }

        #endregion
    }
}
