/*
 * Weather subscription levels: None 0 is the default, and Standard is 1.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public enum WeatherSubscriptionTypeEnum
    {
        None = 0,
        Standard = 1
    }
}
