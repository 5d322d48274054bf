/*
 * Paper product kinds numbered from 1, so the default 0 names none.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum PaperProductTypeEnum
    {
        PaperChart = 1,
        PaperPublication = 2
    }
}
