/*
 * Tree node kinds numbered from 1, so the default 0 names none.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum NodeTypeEnum
    {
        Customer = 1,
        Vessel,
        InfoLeaf
    }
}
