namespace ZalroVan.AccountManagement
{
    using System;
    using System.Linq;
    using System.Windows;
    using PortalService;
    using UI.Converters;

    /// <summary>
    /// User info on user portal
    /// </summary>
    internal class UserInfoOnPortalUser : IUserInfo
    {
        #region Fields
        private readonly PortalUser _portalUser;
        private bool _isImpersonate;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UserInfoOnPortalUser" /> class.
        /// </summary>
        /// <param name="portalUser">Portal user</param>
        public UserInfoOnPortalUser(PortalUser portalUser)
        {
            if (portalUser == null)
            {
                // A null portal user fails at construction, so the properties below never need
                // their own null checks.
                throw new Exception(
                    "[UserInfoOnPortalUser.UserInfoOnPortalUser] PortalUser is null");
            }

            this._portalUser = portalUser;

        }
        #endregion

        #region Public properties

        /// <summary>
        /// Customer Id
        /// </summary>
        public int CustomerId => this._portalUser.CustomerID;

        /// <summary>
        /// Indicates whether this is guest user
        /// </summary>
        public bool IsGuest => this._portalUser.ID == 0;

        /// <summary>
        /// Indicates whether user has administrator's right
        /// </summary>
        public bool IsAdmin => this._portalUser.IsAdmin;

        /// <summary>
        /// Indicates whether user has sales's right
        /// </summary>
        public bool IsSales => this._portalUser.IsSales;

        /// <summary>
        /// By this flag map control will identify whether he can show "Change my password" button
        /// </summary>
        public bool IsUserCanChangePassword => !this.IsGuest;

        /// <summary>
        /// Indicates whether user prefers low bandwidth
        /// </summary>
        public bool IsPreferLowBandwidth => this._portalUser.LowBandwidth;
        
        /// <summary>
        /// Indicates whether user is subscribed to paid weather feature
        /// </summary>
        public bool IsPaidWeatherSubscription
        {
            get
            {
                // Only WeatherType.Standard counts as paid; any other value reads as not
                // subscribed.
                return this._portalUser.WeatherSubscription == WeatherType.Standard;
            }
        }

        /// <summary>
        /// Indicates whether user has subscription to use WeatherInPositionRequest
        /// </summary>
        public bool IsWeatherInPositionReportSubscription
        {
            get
            {
                // The name match ignores case, unlike the route conversion checks below, which are
                // case-sensitive.
                return this._portalUser.Subscriptions != null && this._portalUser.Subscriptions
                                                                    .Any(s => string.Compare(
                                                                                  s,
                                                                                  "WeatherInPositionReport",
                                                                                  StringComparison
                                                                                      .OrdinalIgnoreCase) ==
                                                                              0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether user can create other users
        /// </summary>
        public bool CanEditUser => this._portalUser.CanEditUsers;

        /// <summary>
        /// Indicates whether user has subscription to use Piracy Overlay 
        /// </summary>
        public bool IsPiracyOverlayEnabled => PiracyType.OverlayOnly == this._portalUser.PiracySubscription ||
                                              PiracyType.Standard == this._portalUser.PiracySubscription;

        /// <summary>
        /// Indicates whether user has subscription to use Piracy Report 
        /// </summary>
        public bool IsPiracyReportEnabled => PiracyType.ReportOnly == this._portalUser.PiracySubscription ||
                                             PiracyType.Standard == this._portalUser.PiracySubscription;

        /// <summary>
        /// Indicates whether user is just imitating another person's activity
        /// </summary>
        public bool IsImpersonate
        {
            get
            {
                return this._isImpersonate;
            }
            set
            {
                this._isImpersonate = value;
            }
        }

        /// <summary>
        /// Gets current user name
        /// </summary>
        public string CurrentUserNameString => (string)new PortalUserNameConverter().Convert(this._portalUser, null, null, null);

        /// <summary>
        /// Gets user's customer name
        /// </summary>
        public string CurrentUserCustomerName => this._portalUser.CustomerName;

        public RouteConversionSubscription RouteSubscription
        {
            get
            {
                // Null and empty arrays both yield None.
                if (_portalUser.Subscriptions == null || _portalUser.Subscriptions.Length < 1)
                {
                    return RouteConversionSubscription.None;
                }

                // An exact "RouteConversion" entry wins over any trial entry, so Full takes
                // precedence.
                if (_portalUser.Subscriptions.Contains("RouteConversion"))
                {
                    return RouteConversionSubscription.Full;
                }

                // A prefix match, so any entry beginning with "RouteConversion.Trial" grants
                // Trial; the comparison is case-sensitive and culture-aware.
                if (_portalUser.Subscriptions.Any(s => s.StartsWith("RouteConversion.Trial")))
                {
                    return RouteConversionSubscription.Trial;
                }

                return RouteConversionSubscription.None;
            }
        }
        #endregion
    }
}
