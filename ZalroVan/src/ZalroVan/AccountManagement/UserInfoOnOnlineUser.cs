namespace ZalroVan.AccountManagement
{
    using System.Linq;
    using System.Windows;
    using OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
    using UI.Converters;

    /// <summary>
    /// User info on user portal
    /// </summary>
    internal class UserInfoOnOnlineUser : IUserInfo
    {
        private readonly UserDetailsViewModel _userDetailsViewModel;

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UserInfoOnOnlineUser" /> class.
        /// </summary>
        /// <param name="userDetailsViewModel">User Details View Model</param>
        public UserInfoOnOnlineUser(UserDetailsViewModel userDetailsViewModel)
        {
            // A null view model fails construction immediately, so every property below can
            // dereference it without checks.
            _userDetailsViewModel = userDetailsViewModel ??
                throw new System.Exception("[UserInfoOnOnlineUser.UserInfoOnOnlineUser] UserDetailsViewModel is null");
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Customer Id
        /// </summary>
        public int CustomerId => _userDetailsViewModel.CustomerId.GetValueOrDefault();

        /// <summary>
        /// Indicates whether this is guest user
        /// </summary>
        public bool IsGuest => _userDetailsViewModel.Id.GetValueOrDefault() == 0;

        /// <summary>
        /// Indicates whether user has administrator's right
        /// </summary>
        public bool IsAdmin => _userDetailsViewModel.IsAdmin;

        /// <summary>
        /// Indicates whether user has sales's right
        /// </summary>
        public bool IsSales => _userDetailsViewModel.IsSales;

        /// <summary>
        /// By this flag map control will identify whether he can show "Change my password" button
        /// </summary>
        public bool IsUserCanChangePassword => !IsGuest;

        /// <summary>
        /// Indicates whether current user prefers low bandwidth
        /// </summary>
        public bool IsPreferLowBandwidth => _userDetailsViewModel.IsPreferLowBandwidth;

        /// <summary>
        /// Gets a value indicating whether user can create other users
        /// </summary>
        public bool CanEditUser => _userDetailsViewModel.CanEditUser;

        /// <summary>
        /// Indicates whether user has subscription to use Piracy Overlay 
        /// Check if user has the subscription for Anti-piracy, Service Id = 0, Subscription Type Id = Regular = 1, Trial = 2
        /// </summary>
        public bool IsPiracyOverlayEnabled
        {
            get
            {
                if (_userDetailsViewModel.SubscriptionsInfo == null)
                {
                    return false;
                }

                // Matches subscription id 0 with type 1 or 2, so a trial grants the overlay as
                // well as a regular subscription. Entries with a null id or type never match.
                return _userDetailsViewModel.SubscriptionsInfo.FirstOrDefault(s => s.SubscriptionId.HasValue &&
                                                                                   s.SubscriptionId.Value == 0 &&
                                                                                   s.SubscriptionTypeId.HasValue &&
                                                                                   (s.SubscriptionTypeId.Value == 2 ||
                                                                                    s.SubscriptionTypeId.Value == 1)) !=
                       null;
            }
        }

        /// <summary>
        /// Indicates whether user has subscription to use Piracy Report 
        /// Check if user has the subscription for Anti-piracy, Service Id = 0, Subscription Type Id = Regular = 1, Trial = 2
        /// </summary>
        public bool IsPiracyReportEnabled
        {
            get
            {
                if (_userDetailsViewModel.SubscriptionsInfo == null)
                {
                    return false;
                }

                // Uses the same condition as IsPiracyOverlayEnabled, so overlay and report are
                // always granted together for online users.
                return _userDetailsViewModel.SubscriptionsInfo.FirstOrDefault(s => s.SubscriptionId.HasValue &&
                                                                                   s.SubscriptionId.Value == 0 &&
                                                                                   s.SubscriptionTypeId.HasValue &&
                                                                                   (s.SubscriptionTypeId.Value == 2 ||
                                                                                    s.SubscriptionTypeId.Value == 1)) !=
                        null;
            }
        }

        /// <summary>
        /// Indicates whether current user is subscribed to paid weather feature
        /// Check if user has the subscription for Weather, Service Id = 2, Subscription Type Id = Paid = 1
        /// </summary>
        public bool IsPaidWeatherSubscription
        {
            get
            {
                if (_userDetailsViewModel.SubscriptionsInfo == null)
                {
                    return false;
                }

                // Only type 1 counts for weather; an entry with id 2 and type 2 does not grant it.
                return _userDetailsViewModel.SubscriptionsInfo.FirstOrDefault(s => s.SubscriptionId.HasValue &&
                                                                                   s.SubscriptionId.Value == 2 &&
                                                                                   s.SubscriptionTypeId.HasValue &&
                                                                                   s.SubscriptionTypeId.Value == 1) !=
                       null;
            }
        }

        /// <summary>
        /// Indicates whether current user is subscribed to paid weather during position report feature
        /// Check if user has the subscription for Weather_PositionRequest, Service Id = 4, Subscription Type Id = Paid = 1
        /// </summary>
        public bool IsWeatherInPositionReportSubscription
        {
            get
            {
                if (_userDetailsViewModel.SubscriptionsInfo == null)
                {
                    return false;
                }

                // Same rule as paid weather, applied to subscription id 4.
                return _userDetailsViewModel.SubscriptionsInfo.FirstOrDefault(s => s.SubscriptionId.HasValue &&
                                                                                   s.SubscriptionId.Value == 4 &&
                                                                                   s.SubscriptionTypeId.HasValue &&
                                                                                   s.SubscriptionTypeId.Value == 1) !=
                       null;
            }
        }
        /// <summary>
        /// Indicates whether user is just imitating another person's activity
        /// </summary>
        public bool IsImpersonate { get; set; }

        /// <summary>
        /// Gets current user name
        /// </summary>
        public string CurrentUserNameString =>
            (string)new UserDetailsNameConverter().Convert(_userDetailsViewModel, null, null, null);

        /// <summary>
        /// Gets user's customer name
        /// </summary>
        public string CurrentUserCustomerName => _userDetailsViewModel.CustomerName;

        public RouteConversionSubscription RouteSubscription
        {
            get
            {
                // Null and empty lists both yield None before any search.
                if (_userDetailsViewModel.SubscriptionsInfo == null || _userDetailsViewModel.SubscriptionsInfo.Count < 1)
                {
                    return RouteConversionSubscription.None;
                }

                // Type 1 is checked first, so a user holding both type 1 and type 2 entries for id
                // 3 gets Full, not Trial.
                if (_userDetailsViewModel.SubscriptionsInfo.FirstOrDefault(s => s.SubscriptionId.HasValue &&
                                                                                s.SubscriptionId.Value == 3 &&
                                                                                s.SubscriptionTypeId.HasValue &&
                                                                                s.SubscriptionTypeId.Value == 1)
                                                                       != null)
                {
                    return RouteConversionSubscription.Full;
                }

                if (_userDetailsViewModel.SubscriptionsInfo.FirstOrDefault(s => s.SubscriptionId.HasValue &&
                                                                                s.SubscriptionId.Value == 3 &&
                                                                                s.SubscriptionTypeId.HasValue &&
                                                                                s.SubscriptionTypeId.Value == 2)
                                                               != null)
                {
                    return RouteConversionSubscription.Trial;
                }

                return RouteConversionSubscription.None;
            }
        }

        #endregion
    }
}
