/*
 * Five subscription kinds numbered 0 to 4 by declared order, so reordering them changes the
 * values; each has a like-named level enum beside it.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public enum SubscriptionElementEnum
    {
        PiracySubscription,
        ContingencyServiceSubscription,
        WeatherSubscription,
        RouteConversionSubscription,
        WeatherInPositionReportSubscription
    }
}
