/*
 * ENC database choices; values 0 to 3 match the portal service's EncDatabase.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum EncDatabaseEnum
    {
        NoENC = 0,

        Primar = 1,

        Telrovel = 2,

        AVCS = 3
    }
}
