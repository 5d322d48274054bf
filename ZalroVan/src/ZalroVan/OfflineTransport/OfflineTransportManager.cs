using System;
using System.Threading.Tasks;
using NavBox.ConfigUtil;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// Finds the NavBox at the start (its connection info on the NavStick, else the info cached in
    /// the settings at the last offline start), connects the NavBox transport and tells the start
    /// page which mode to go to. An offline start is stored as the mode for the next start.
    /// </summary>
    internal class OfflineTransportManager
    {
        public enum InitializationResult
        {
            Success,
            OfflineTransportNotAvailable,
            FailedToFindNavStick,
            WaitingForNavStickNeeded,
            FailedToFindNavBox,
            FailedToFindNavBoxInfo,
            NavBoxInInvalidState,
            NavStickInInvalidState,
            UnexpectedNavBoxError
        }

        public enum OfflineTransportType
        {
            NavBox,
            NavStick
        }

        public static OfflineTransportManager Instance { get; } = new OfflineTransportManager();

        private OfflineTransportManager()
        {
        }

        /// <summary>
        /// Null until an offline start has found the NavBox, or while it waits for the NavStick.
        /// </summary>
        public IOfflineTransport CurrentTransport { get; private set; }

        public OfflineTransportType TransportType { get; private set; }

        /// <summary>
        /// Raised on a worker thread when the wait for the NavStick has ended with the stick found:
        /// then NavStickWaitResult tells whether its transport became CurrentTransport.
        /// </summary>
        public event EventHandler TransportReady;

        /// <summary>
        /// Success when the transport found after the wait for the NavStick became CurrentTransport,
        /// OfflineTransportNotAvailable when its NavBox sets NavTracker to online mode, else the error
        /// that Initialize gives for its transport's result; null before.
        /// </summary>
        public InitializationResult? NavStickWaitResult { get; private set; }

        private readonly object _navStickWaitLock = new object();
        private NavBoxRestApiTransport _navStickTransport;

        public InitializationResult Initialize(ApplicationMode previousMode)
        {
            NavBoxInfo navBoxInfo;
            try
            {
                navBoxInfo = NavBoxHelper.GetNavBoxInfoFromNavStick() ?? GetCachedNavBoxInfo();
            }
            catch (Exception)
            {
                navBoxInfo = null;
            }

            return Initialize(previousMode, navBoxInfo);
        }

        /// <summary>
        /// After an online run every failure means online again. After an offline run a NavStick
        /// mode without the stick waits for it; the other failures are errors.
        /// </summary>
        internal InitializationResult Initialize(ApplicationMode previousMode, NavBoxInfo navBoxInfo)
        {
            try
            {
                StopWaitingForNavStick();
                NavStickWaitResult = null;
                CurrentTransport?.Uninitialize();
                CurrentTransport = null;

                var transport = new NavBoxRestApiTransport(navBoxInfo);
                if (navBoxInfo == null && previousMode == ApplicationMode.NavStick)
                {
                    WaitForNavStick(transport, previousMode);
                    return InitializationResult.WaitingForNavStickNeeded;
                }

                ApplicationMode? mode = null;
                var initializationResult = navBoxInfo == null
                    ? OfflineTransportInitializationResult.FailedToFindPathToTransport
                    : transport.Initialize(out mode, out _);
                if (initializationResult == OfflineTransportInitializationResult.Succeeded)
                {
                    if (Accept(transport, mode, previousMode))
                    {
                        return InitializationResult.Success;
                    }

                    transport.Uninitialize();
                    return InitializationResult.OfflineTransportNotAvailable;
                }

                return FailureResult(initializationResult, previousMode);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, ex);
                return InitializationResult.UnexpectedNavBoxError;
            }
        }

        /// <summary>
        /// What a transport that could not be initialized means for the start.
        /// </summary>
        private static InitializationResult FailureResult(OfflineTransportInitializationResult initializationResult, ApplicationMode previousMode)
        {
            if (previousMode == ApplicationMode.Online)
            {
                return InitializationResult.OfflineTransportNotAvailable;
            }

            switch (initializationResult)
            {
                case OfflineTransportInitializationResult.FailedToFindPathToTransport:
                    return previousMode == ApplicationMode.NavStick ? InitializationResult.NavStickInInvalidState : InitializationResult.FailedToFindNavBoxInfo;
                case OfflineTransportInitializationResult.HasInvalidState:
                    return InitializationResult.NavBoxInInvalidState;
                case OfflineTransportInitializationResult.Failed:
                    return InitializationResult.FailedToFindNavBox;
                default:
                    return InitializationResult.UnexpectedNavBoxError;
            }
        }

        /// <summary>
        /// The transport looks for the NavStick until it is found; then it becomes CurrentTransport
        /// if it connects and its NavBox does not set NavTracker to online mode, NavStickWaitResult
        /// tells the outcome and TransportReady is raised, unless StopWaitingForNavStick came first.
        /// </summary>
        internal void WaitForNavStick(NavBoxRestApiTransport transport, ApplicationMode previousMode)
        {
            _navStickTransport = transport;
            transport.WaitForInitialization(result =>
            {
                lock (_navStickWaitLock)
                {
                    if (_navStickTransport != transport)
                    {
                        transport.Uninitialize();
                        return;
                    }
                    _navStickTransport = null;
                    if (result != OfflineTransportInitializationResult.Succeeded)
                    {
                        transport.Uninitialize();
                        NavStickWaitResult = FailureResult(result, previousMode);
                    }
                    else if (Accept(transport, transport.NavTrackerMode, previousMode))
                    {
                        NavStickWaitResult = InitializationResult.Success;
                    }
                    else
                    {
                        transport.Uninitialize();
                        NavStickWaitResult = InitializationResult.OfflineTransportNotAvailable;
                    }
                }
                TransportReady?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Ends the wait for the NavStick (the user goes online instead).
        /// </summary>
        public void StopWaitingForNavStick()
        {
            lock (_navStickWaitLock)
            {
                _navStickTransport?.Uninitialize();
                _navStickTransport = null;
            }
        }

        /// <summary>
        /// Takes the connected transport unless the NavBox sets NavTracker to online mode; a NavBox
        /// that does not tell its mode keeps an offline previous mode, else the NavBox mode. The
        /// mode and the connection info are stored for the next start.
        /// </summary>
        private bool Accept(NavBoxRestApiTransport transport, ApplicationMode? mode, ApplicationMode previousMode)
        {
            var offlineMode = mode ?? (previousMode == ApplicationMode.Online ? ApplicationMode.NavBox : previousMode);
            if (offlineMode == ApplicationMode.Online)
            {
                return false;
            }

            TransportType = OfflineTransportType.NavBox;
            CurrentTransport = transport;

            var userInfo = CommonSettingsStorage.Instance.UserInfo;
            userInfo.PreviousMode = offlineMode;
            userInfo.ConnectionString = Serializer.SerializeToString(transport.NavBoxInfo);
            CommonSettingsStorage.Instance.UserInfo = userInfo;

            // The NavStick or the NavBox's share may hold a newer NavTracker, which its updater
            // offers and restarts with; they look off the caller's thread, so the start goes on.
            Task.Run(() =>
            {
                ApplicationFromNavStickUpdater.CheckAndUpdate();
                ApplicationFromNavBoxUpdater.CheckAndUpdate(transport.NavBoxInfo.HostName);
            });
            return true;
        }

        private static NavBoxInfo GetCachedNavBoxInfo()
        {
            var connectionString = CommonSettingsStorage.Instance.UserInfo.ConnectionString;
            return string.IsNullOrWhiteSpace(connectionString) ? null : Serializer.DeserializeFromString<NavBoxInfo>(connectionString);
        }
    }
}
