/*
 * Order decisions: Approved 1, Rejected 2, and the default 0 names none.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum OrderStatusEnum
    {
        Approved = 1,
        Rejected = 2
    }
}
