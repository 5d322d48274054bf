namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// OverlayOnly and ReportOnly share the value 2, so a value of 2 cannot be told apart and its
    /// name lookup may return either.
    /// </summary>
    public enum PiracySubscriptionTypeEnum
    {
        None = 0,
        Standard = 1,
        OverlayOnly = 2,
        ReportOnly = 2
    }
}
