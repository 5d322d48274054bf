/*
 * Contingency service subscription levels, where None takes 0 and is the default.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public enum ContingencyServiceSubscriptionTypeEnum
    {
        None,

        Standard
    }
}
