/*
 * Holds the user's display settings and the panels shown in this session, and raises
 * PropertyChanged when one of them changes. The settings kept between sessions have no storage
 * here: each getter reads UserConfigurationManager.Instance and each setter writes it, so the
 * value belongs to the current user's configuration and is still there in a new
 * SettingsToolsState. The session panels keep their values in private fields through SetValue.
 * Every setter compares before storing, so assigning an equal value writes nothing and raises no
 * event. CoordinatesFormatInReports and IsNotificationAvailable have no setter and are worked out
 * again on each read.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// State of the settings tools: the user's display settings, kept between sessions by
    /// <see cref="UserConfigurationManager"/>, and the panels shown in this session.
    /// </summary>
    class SettingsToolsState : INotifyPropertyChanged
    {
        /// <summary>
        /// Only the fleet starts shown; the other panels start hidden because their fields start at
        /// false.
        /// </summary>
        private bool _isShowFleet = true;
        private bool _isShowAisDataOverview;
        private bool _isUserObjectsPanelOn;
        private bool _isShowNotificationsPanel;

        public event PropertyChangedEventHandler PropertyChanged;

        #region Settings kept between sessions

        public bool IsUseLocalTime
        {
            get { return UserConfigurationManager.Instance.IsUseLocalTime; }
            set
            {
                // The getter is compared first, so an equal assignment neither writes the user's
                // configuration nor raises PropertyChanged. The other stored settings below use
                // the same guard.
                if (IsUseLocalTime == value)
                    return;

                // The value goes straight into the user's configuration. RaisePropertyChanged then
                // gets the name of this property through CallerMemberName.
                UserConfigurationManager.Instance.IsUseLocalTime = value;
                RaisePropertyChanged();
            }
        }

        public bool IsShowImoNumbers
        {
            get { return UserConfigurationManager.Instance.IsShowImoNumbers; }
            set
            {
                if (IsShowImoNumbers == value)
                    return;

                UserConfigurationManager.Instance.IsShowImoNumbers = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNotGroupVessels
        {
            get { return UserConfigurationManager.Instance.IsNotGroupVessels; }
            set
            {
                if (IsNotGroupVessels == value)
                    return;

                UserConfigurationManager.Instance.IsNotGroupVessels = value;
                RaisePropertyChanged();
            }
        }

        public bool IsShowCustomersWithoutVessels
        {
            get { return UserConfigurationManager.Instance.IsShowCustomersWithoutVessels; }
            set
            {
                if (IsShowCustomersWithoutVessels == value)
                    return;

                UserConfigurationManager.Instance.IsShowCustomersWithoutVessels = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNotShowActivePassagePlan
        {
            get { return UserConfigurationManager.Instance.IsNotShowActivePassagePlan; }
            set
            {
                if (IsNotShowActivePassagePlan == value)
                    return;

                UserConfigurationManager.Instance.IsNotShowActivePassagePlan = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNotUseTrackColouring
        {
            get { return UserConfigurationManager.Instance.IsNotUseTrackColouring; }
            set
            {
                if (IsNotUseTrackColouring == value)
                    return;

                UserConfigurationManager.Instance.IsNotUseTrackColouring = value;
                RaisePropertyChanged();
            }
        }

        public bool IsExtendedCoordinatesFormat
        {
            get { return UserConfigurationManager.Instance.IsExtendedCoordinatesFormat; }
            set
            {
                if (IsExtendedCoordinatesFormat == value)
                    return;

                UserConfigurationManager.Instance.IsExtendedCoordinatesFormat = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Coordinates format of the reports: decimal degrees when the user chose it, otherwise
        /// degrees and minutes as shown on screen.
        /// </summary>
        public CoordinatesFormatsEnum CoordinatesFormatInReports
        {
            get
            {
                // The decimal-degrees choice wins: while it is set, IsExtendedCoordinatesFormat
                // has no effect on reports.
                if (UserConfigurationManager.Instance.IsDecimalDegreesCoordinatesFormatInReports)
                    return CoordinatesFormatsEnum.Decimal;

                // For example, decimal off with extended on gives ExtendedDms, and decimal off
                // with extended off gives Dms.
                return IsExtendedCoordinatesFormat ? CoordinatesFormatsEnum.ExtendedDms : CoordinatesFormatsEnum.Dms;
            }
        }

        #endregion

        #region Session state

        public bool IsShowFleet
        {
            get { return _isShowFleet; }
            set { SetValue(ref _isShowFleet, value); }
        }

        public bool IsShowAisDataOverview
        {
            get { return _isShowAisDataOverview; }
            set { SetValue(ref _isShowAisDataOverview, value); }
        }

        public bool IsUserObjectsPanelOn
        {
            get { return _isUserObjectsPanelOn; }
            set { SetValue(ref _isUserObjectsPanelOn, value); }
        }

        public bool IsShowNotificationsPanel
        {
            get { return _isShowNotificationsPanel; }
            set { SetValue(ref _isShowNotificationsPanel, value); }
        }

        /// <summary>
        /// Notifications come from the back end, so only a signed-in user online has them.
        /// </summary>
        public bool IsNotificationAvailable
        {
            get
            {
                var user = CurrentConfiguration.Instance.CurrentUser;
                // Offline mode, no signed-in user or a guest each give false. No code here raises
                // PropertyChanged for this property, so it only reflects the state at the moment
                // it is read.
                return CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.Offline && user != null && !user.IsGuest;
            }
        }

        /// <summary>
        /// The user's notification settings, set once they are loaded after sign-in. They are kept
        /// by UserConfigurationManager, which clears them for the next user, so a new state made by
        /// CurrentConfiguration.Initialize still has them.
        /// </summary>
        public NotificationConfigurationInfo NotificationConfigurationInfo
        {
            get { return UserConfigurationManager.Instance.NotificationConfigurationInfo; }
            set
            {
                // The comparison is by reference. Assigning the same instance again does nothing,
                // while a new instance with equal content is still stored and announced.
                if (NotificationConfigurationInfo == value)
                    return;

                UserConfigurationManager.Instance.NotificationConfigurationInfo = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        private void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals works for any T, including null references and boxed values. Two bools
            // compare by value, so the session flags only fire on a real change.
            if (Equals(field, value))
                return;

            field = value;
            // propertyName arrives from the calling property's own CallerMemberName, so the event
            // names that property and not SetValue.
            RaisePropertyChanged(propertyName);
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
