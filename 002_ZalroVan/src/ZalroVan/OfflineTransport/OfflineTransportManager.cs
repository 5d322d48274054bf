using System;
using NavBox.ConfigUtil;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// Finds the NavBox at the start and keeps the offline transport of the session. The NavBox
    /// connection info comes from the NavStick or, in NavBox mode, from the copy cached by the
    /// last session; the mode the NavBox reports is kept as the mode of the next start.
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
        /// Null until Initialize succeeds.
        /// </summary>
        public IOfflineTransport CurrentTransport { get; private set; }

        public OfflineTransportType TransportType { get; private set; }

        /// <summary>
        /// Runs on the caller's thread. After an online session a missing NavStick or an
        /// unreachable NavBox means online again; after an offline one they are errors.
        /// </summary>
        public InitializationResult Initialize(ApplicationMode previousMode)
        {
            try
            {
                StoredUserInfo userInfo = CommonSettingsStorage.Instance.UserInfo;
                NavBoxInfo navBoxInfo = NavBoxHelper.GetNavBoxInfoFromNavStick();
                if (navBoxInfo == null && previousMode == ApplicationMode.NavBox && !string.IsNullOrWhiteSpace(userInfo.ConnectionString))
                {
                    navBoxInfo = Serializer.DeserializeFromString<NavBoxInfo>(userInfo.ConnectionString);
                }

                if (navBoxInfo == null)
                {
                    switch (previousMode)
                    {
                        case ApplicationMode.NavStick:
                            return InitializationResult.FailedToFindNavStick;
                        case ApplicationMode.NavBox:
                            return InitializationResult.FailedToFindNavBoxInfo;
                        default:
                            return InitializationResult.OfflineTransportNotAvailable;
                    }
                }

                var transport = new NavBoxRestApiTransport(navBoxInfo);
                ApplicationMode? mode;
                DateTime settingsTimeStamp;
                switch (transport.Initialize(out mode, out settingsTimeStamp))
                {
                    case OfflineTransportInitializationResult.Succeeded:
                        break;
                    case OfflineTransportInitializationResult.HasInvalidState:
                        return previousMode == ApplicationMode.Online ? InitializationResult.OfflineTransportNotAvailable : InitializationResult.NavBoxInInvalidState;
                    case OfflineTransportInitializationResult.FailedToFindPathToTransport:
                        return previousMode == ApplicationMode.Online ? InitializationResult.OfflineTransportNotAvailable : InitializationResult.FailedToFindNavBoxInfo;
                    case OfflineTransportInitializationResult.Failed:
                        return previousMode == ApplicationMode.Online ? InitializationResult.OfflineTransportNotAvailable : InitializationResult.FailedToFindNavBox;
                    default:
                        return InitializationResult.UnexpectedNavBoxError;
                }

                // The NavBox tells the mode it is set up for; online means it is not for offline use.
                if (mode == null || mode == ApplicationMode.Online)
                {
                    transport.Uninitialize();
                    return InitializationResult.OfflineTransportNotAvailable;
                }

                CurrentTransport = transport;
                TransportType = mode == ApplicationMode.NavStick ? OfflineTransportType.NavStick : OfflineTransportType.NavBox;

                userInfo.PreviousMode = mode;
                userInfo.ConnectionString = Serializer.SerializeToString(navBoxInfo);
                CommonSettingsStorage.Instance.UserInfo = userInfo;
                return InitializationResult.Success;
            }
            catch (Exception exception)
            {
                Logger.Log(Logger.LoggingType.Error, "[OfflineTransportManager.Initialize]", string.Empty, exception);
                return InitializationResult.UnexpectedNavBoxError;
            }
        }
    }
}
