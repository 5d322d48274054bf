/*
 * Read-only view of the current account: customer id, role and feature flags, display names and
 * route conversion tier.
 */
namespace ZalroVan.AccountManagement
{
    enum RouteConversionSubscription
    {
        None,
        Trial,
        Full
    }

    interface IUserInfo
    {
        int CustomerId { get; }
        bool IsGuest { get; }
        bool IsAdmin { get; }
        bool IsSales { get; }
        bool CanEditUser { get; }
        bool IsUserCanChangePassword { get; }
        bool IsPreferLowBandwidth { get; }
        bool IsPaidWeatherSubscription { get; }
        bool IsWeatherInPositionReportSubscription { get; }
        bool IsPiracyOverlayEnabled { get; }
        bool IsPiracyReportEnabled { get; }
        /// <summary>
        /// The only member with a setter, so callers can switch impersonation on or off after the
        /// object is built.
        /// </summary>
        bool IsImpersonate { get; set; }
        string CurrentUserNameString { get; }
        string CurrentUserCustomerName { get; }
        RouteConversionSubscription RouteSubscription { get; }
    }
}
