/*
 * Product subscription services with values 8 and 16, each a distinct bit.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum ProductSubscriptionServiceEnum
    {
        AutoSupply = 8,
        NavTrace = 16
    }
}
