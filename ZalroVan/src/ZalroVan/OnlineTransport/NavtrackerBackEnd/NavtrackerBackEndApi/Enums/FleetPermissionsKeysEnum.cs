/*
 * Fleet permission keys, holding only CanViewFinanceInfo with value -1.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum FleetPermissionsKeysEnum
    {
        CanViewFinanceInfo = -1,
    }
}
