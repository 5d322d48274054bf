namespace ZalroVan.AccountManagement
{
    using System.Windows;

    /// <summary>
    /// Offline user
    /// </summary>
    internal class OfflineUser : IUserInfo
    {
        #region Public properties

        /// <summary>
        /// Customer Id
        /// </summary>
        public int CustomerId => 0;

        /// <summary>
        /// Indicates whether this is guest user
        /// </summary>
        public bool IsGuest => false;

        /// <summary>
        /// Indicates whether user has administrator's right
        /// </summary>
        public bool IsAdmin => false;

        /// <summary>
        /// Indicates whether user has sales's right
        /// </summary>
        public bool IsSales => false;
        
        /// <summary>
        /// Gets a value indicating whether user can create other users
        /// </summary>
        public bool CanEditUser => false;

        /// <summary>
        /// By this flag map control will identify whether he can show "Change my password" button
        /// </summary>
        public bool IsUserCanChangePassword => false;

        /// <summary>
        /// Indicates whether user prefers low bandwidth
        /// </summary>
        public bool IsPreferLowBandwidth => false;

        /// <summary>
        /// Indicates whether current user is subscribed to paid weather feature
        /// </summary>
        public bool IsPaidWeatherSubscription => false;

        /// <summary>
        /// Indicates whether user has subscription to use WeatherInPositionRequest
        /// </summary>
        public bool IsWeatherInPositionReportSubscription => false;

        /// <summary>
        /// Indicates whether user has subscription to use Piracy Overlay 
        /// </summary>
        public bool IsPiracyOverlayEnabled => false;

        /// <summary>
        /// Indicates whether user has subscription to use Piracy Report 
        /// </summary>
        public bool IsPiracyReportEnabled => false;

        /// <summary>
        /// Indicates whether user is just imitating another person's activity
        /// </summary>
        public bool IsImpersonate
        {
            // The setter discards values, so IsImpersonate always reads false for this user.
            get => false;
            set { }
        }

        /// <summary>
        /// Gets current user name
        /// </summary>
        public string CurrentUserNameString => "<Offline User>";

        /// <summary>
        /// Gets user's customer name
        /// </summary>
        public string CurrentUserCustomerName => string.Empty;

        /// <summary>
        /// Offline users never get route conversion.
        /// </summary>
        public RouteConversionSubscription RouteSubscription => RouteConversionSubscription.None;

        #endregion
    }
}
