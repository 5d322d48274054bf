/*
 * Outcomes of a NavBox update command: Succeeded 1, four other cases from 2 to 5, and UnknownError
 * 10.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum UpdateNavboxCommandResultEnum
    {
        Succeeded = 1,
        NoChangesFound = 2,
        NoNavBoxesFound = 3,
        UpdatingBlocked = 4,
        AutoUpdatingBlocked = 5,
        UnknownError = 10
    }
}
