/*
 * Decides at startup whether the application continues online or offline, and navigates to the
 * matching page. Initialize goes straight online for a stored vessel id whose parameter has not
 * been used. Otherwise it initializes the offline transport with the last stored mode and, on the
 * dispatcher, picks the online path, offline mode, a wait page or an error page from the result.
 * The wait page binds to this view model's commands and comes back through
 * OnNavStickTransportReady, where _isWaitingForNavStick stops a late transport event from
 * overriding a mode the user already chose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using ZalroVan.AccountManagement;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.UI.Helpers;
using ZalroVan.Auxiliary;

namespace ZalroVan.UI.Models
{
    internal class StartViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand GoToOnlineModeCommand { get; }
        public ICommand GoToOfflineModeCommand { get; }

        // Set while the NavStick wait page is shown; a choice of mode ends the wait.
        private bool _isWaitingForNavStick;

        public StartViewModel()
        {
            GoToOnlineModeCommand = new DelegateCommand(GoToOnlineMode);
            // Offline is offered once the transport is ready.
            GoToOfflineModeCommand = new DelegateCommand(GoToOfflineMode, obj => OfflineTransportManager.Instance.CurrentTransport != null);
        }

        /// <summary>
        /// Navigation is always posted to the dispatcher after the optional finishing action runs.
        /// The offline transport initialization itself runs on the calling thread.
        /// </summary>
        public void Initialize(Action initializationFinishingAction = null)
        {
            // A stored vessel id whose parameter has not been used skips offline initialization
            // entirely.
            if (AutoStatesStorage.Instance.VesselId.HasValue && !AutoStatesStorage.Instance.IsVesselParameterUsed)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (initializationFinishingAction != null)
                    {
                        initializationFinishingAction();
                    }
                    GoToOnlineMode(null);
                }));
                return;
            }

            // With no stored previous mode, Online is passed to the offline initialization.
            ApplicationMode previousMode = CommonSettingsStorage.Instance.UserInfo.PreviousMode ?? ApplicationMode.Online;
            OfflineTransportManager.InitializationResult offlineInitializationResult = OfflineTransportManager.Instance.Initialize(previousMode);

            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                if (initializationFinishingAction != null)
                {
                    initializationFinishingAction();
                }

                // Results are checked in this order: not available goes online, success goes
                // offline, the two stick results open the wait page, and anything else shows the
                // error page.
                if (OfflineTransportManager.InitializationResult.OfflineTransportNotAvailable == offlineInitializationResult)
                {
                    GoToOnlineMode(null);
                    return;
                }

                if (OfflineTransportManager.InitializationResult.Success == offlineInitializationResult)
                {
                    GoToOfflineMode(null);
                    return;
                }

                bool isNavStickIssue = OfflineTransportManager.InitializationResult.FailedToFindNavStick == offlineInitializationResult
                                       ||
                                       OfflineTransportManager.InitializationResult.WaitingForNavStickNeeded == offlineInitializationResult;

                if (isNavStickIssue)
                {
                    GoToWaitForNavStickMode();
                    return;
                }

                GoToOfflineModeErrorPage(offlineInitializationResult);
            }));
        }

        public NavigationService NavigationService { get; set; }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Does nothing without a NavigationService. It stops any stick wait and unsubscribes
        /// first, so a transport-ready event arriving later cannot redirect.
        /// </summary>
        private void GoToOnlineMode(object obj)
        {
            NavigationService navigationService = this.NavigationService;
            if (navigationService == null)
            {
                return;
            }

            // Online ends the wait for the NavStick.
            _isWaitingForNavStick = false;
            OfflineTransportManager.Instance.TransportReady -= OnNavStickTransportReady;
            OfflineTransportManager.Instance.StopWaitingForNavStick();

            DetectProxy();

            // The updater runs on a pool thread, but this call blocks for at most three minutes.
            // After that it continues even if the update is still running.
            Task updateTask = Task.Run(new Action(UpdateOnline));
            updateTask.Wait(TimeSpan.FromMinutes(3));

            // The stored UserInfo is read, changed and assigned back to the storage property, so
            // the next start sees Online as the previous mode.
            StoredUserInfo savedUserInfo = CommonSettingsStorage.Instance.UserInfo;
            savedUserInfo.PreviousMode = ApplicationMode.Online;
            CommonSettingsStorage.Instance.UserInfo = savedUserInfo;

            navigationService.Navigate(new LoginPage());
        }

        private void GoToOfflineMode(object obj)
        {
            NavigationService navigationService = NavigationService;
            if (navigationService == null)
            {
                return;
            }

            // Clearing the flag makes a later transport-ready callback return without navigating.
            // Unlike GoToOnlineMode, this leaves the subscription and the wait in place.
            _isWaitingForNavStick = false;

            // Mode and map type are set first, so the Initialize calls below run with the offline
            // values already in place.
            CurrentConfiguration.Instance.Mode = ApplicationWorkingMode.Offline;
            CurrentConfiguration.Instance.MapModeType = MapModeType.LocalSimplified;

            CurrentConfiguration.Instance.Initialize();
            UserConfigurationManager.Instance.Initialize();
            // Offline mode has no login: the offline user is the current user.
            CurrentConfiguration.Instance.CurrentUser = new OfflineUser();

            navigationService.Navigate(new MapPage());
        }

        private void GoToWaitForNavStickMode()
        {
            NavigationService navigationService = NavigationService;
            if (navigationService == null)
            {
                return;
            }

            // The page gets this view model as its DataContext so it can bind to the online and
            // offline commands. It goes on to the map once the NavStick's transport is ready,
            // which it may already be.
            _isWaitingForNavStick = true;
            OfflineTransportManager.Instance.TransportReady += OnNavStickTransportReady;
            navigationService.Navigate(new OfflineModeInitialPage
                {
                    DataContext = this
                });
            if (OfflineTransportManager.Instance.NavStickWaitResult != null)
            {
                OnNavStickTransportReady(this, EventArgs.Empty);
            }
        }

        private void OnNavStickTransportReady(object sender, EventArgs e)
        {
            // Runs on the dispatcher and unsubscribes first, so it handles at most one event per
            // subscription. It returns if a mode was chosen in the meantime. It reads
            // NavStickWaitResult.Value, which requires that result to be set whenever
            // TransportReady is raised or this method is called directly.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                OfflineTransportManager.Instance.TransportReady -= OnNavStickTransportReady;
                if (!_isWaitingForNavStick)
                {
                    return;
                }

                // A NavBox that sets NavTracker to online mode sends the user to the login page;
                // a stick whose NavBox fails ends on the error page, as it does at the start.
                var result = OfflineTransportManager.Instance.NavStickWaitResult.Value;
                if (result == OfflineTransportManager.InitializationResult.Success)
                {
                    GoToOfflineMode(null);
                }
                else if (result == OfflineTransportManager.InitializationResult.OfflineTransportNotAvailable)
                {
                    GoToOnlineMode(null);
                }
                else
                {
                    // The flag is cleared here because the error page does not end the wait on its
                    // own.
                    _isWaitingForNavStick = false;
                    GoToOfflineModeErrorPage(result);
                }
            }));
        }

        private void GoToOfflineModeErrorPage(OfflineTransportManager.InitializationResult result)
        {
            NavigationService navigationService = NavigationService;
            if (navigationService == null)
            {
                return;
            }

            string message;

            // Results without a case, such as WaitingForNavStickNeeded or Success, get the generic
            // message.
            switch (result)
            {
                case OfflineTransportManager.InitializationResult.FailedToFindNavBox:
                    message = "Failed to connect to the NavBox";
                    break;

                case OfflineTransportManager.InitializationResult.FailedToFindNavBoxInfo:
                    message = "Failed to find NavBox connection info";
                    break;

                case OfflineTransportManager.InitializationResult.FailedToFindNavStick:
                    message = "Failed to find NavStick";
                    break;

                case OfflineTransportManager.InitializationResult.NavBoxInInvalidState:
                    message = "NavBox is not configured to be used by NavTracker";
                    break;

                case OfflineTransportManager.InitializationResult.NavStickInInvalidState:
                    message = "NavStick is not configured to be used by NavTracker";
                    break;

                case OfflineTransportManager.InitializationResult.OfflineTransportNotAvailable:
                    message = "Offline transport is not available";
                    break;

                case OfflineTransportManager.InitializationResult.UnexpectedNavBoxError:
                    message = "Unexpected error while communicating with NavBox";
                    break;

                default:
                    message = "Unexpected error while initializing offline transport";
                    break;

            }

            // Only the four results in this set ask the error page to close the application. The
            // stick results and OfflineTransportNotAvailable do not.
            HashSet<OfflineTransportManager.InitializationResult> closeAppInitializationResults = new HashSet<OfflineTransportManager.InitializationResult>
                {
                    OfflineTransportManager.InitializationResult.FailedToFindNavBox,
                    OfflineTransportManager.InitializationResult.FailedToFindNavBoxInfo,
                    OfflineTransportManager.InitializationResult.NavBoxInInvalidState,
                    OfflineTransportManager.InitializationResult.UnexpectedNavBoxError
                };

            bool isCloseAppNeeded = closeAppInitializationResults.Contains(result);

            navigationService.Navigate(new OfflineTransportInitializationErrorPage(message, isCloseAppNeeded));
        }

        /// <summary>
        /// Exceptions are caught so the task never faults; otherwise Wait in GoToOnlineMode would
        /// rethrow them as an AggregateException. A failed update still lets the application go
        /// online.
        /// </summary>
        private void UpdateOnline()
        {
            try
            {
                OnlineUpdater.CheckAndUpdate();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sets the process-wide default WebRequest proxy from the detection result, which may be
        /// null. When a proxy is found and the address, user name or password differs ordinally
        /// from the stored values, all three are written back to UserInfo. Any exception is ignored
        /// and startup continues.
        /// </summary>
        private static void DetectProxy()
        {
            try
            {
                var userInfo = CommonSettingsStorage.Instance.UserInfo;

                ProxyDetectionResult detectionResult = ProxyDetector.DetectProxy(Application.Current.Dispatcher, userInfo.ProxyServerAddress, userInfo.ProxyServerUserName, userInfo.ProxyServerPassword);
                WebRequest.DefaultWebProxy = detectionResult.Proxy;

                if (detectionResult.Proxy != null)
                {
                    if (string.CompareOrdinal(userInfo.ProxyServerAddress, detectionResult.ProxyUrl) != 0 ||
                        string.CompareOrdinal(userInfo.ProxyServerUserName, detectionResult.UserName) != 0 ||
                        string.CompareOrdinal(userInfo.ProxyServerPassword, detectionResult.Password) != 0)
                    {
                        userInfo.ProxyServerAddress = detectionResult.ProxyUrl;
                        userInfo.ProxyServerUserName = detectionResult.UserName;
                        userInfo.ProxyServerPassword = detectionResult.Password;
                        CommonSettingsStorage.Instance.UserInfo = userInfo;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
