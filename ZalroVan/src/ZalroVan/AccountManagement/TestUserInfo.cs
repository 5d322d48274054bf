namespace ZalroVan.AccountManagement
{
    using System.Windows;

    /// <summary>
    /// Test user info
    /// </summary>
    internal class TestUserInfo : IUserInfo
    {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TestUserInfo" /> class.
        /// </summary>
        public TestUserInfo()
        {
            // These flags have private setters and are only assigned here, so a test user always
            // has them false.
            this.IsPreferLowBandwidth = false;
            this.IsPaidWeatherSubscription = false;
            this.IsWeatherInPositionReportSubscription = false;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Customer Id
        /// </summary>
        public int CustomerId => 1;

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
        /// Indicates whether current user prefers low bandwidth
        /// </summary>
        public bool IsPreferLowBandwidth { get; private set; }

        /// <summary>
        /// Indicates whether user is subscribed to paid weather feature
        /// </summary>
        public bool IsPaidWeatherSubscription { get; private set; }

        /// <summary>
        /// Indicates whether user has subscription to use WeatherInPositionRequest
        /// </summary>
        public bool IsWeatherInPositionReportSubscription { get; private set; }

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
            // Assignments are ignored; impersonation never shows as active for the test user.
            get => false;
            set { }
        }

        /// <summary>
        /// Gets current user name
        /// </summary>
        public string CurrentUserNameString => "Test User";

        /// <summary>
        /// Gets user's customer name
        /// </summary>
        public string CurrentUserCustomerName => "Test Customer Name";

        /// <summary>
        /// The test user never gets route conversion.
        /// </summary>
        public RouteConversionSubscription RouteSubscription => RouteConversionSubscription.None;
        #endregion
    }
}
