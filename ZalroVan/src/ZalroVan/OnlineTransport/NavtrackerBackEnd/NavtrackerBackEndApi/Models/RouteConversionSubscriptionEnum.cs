/*
 * Route conversion subscription levels: None 0, then Full 1 and Trial 2 implicitly.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public enum RouteConversionSubscriptionEnum
    {
        None = 0,
        Full,
        Trial
    }
}
