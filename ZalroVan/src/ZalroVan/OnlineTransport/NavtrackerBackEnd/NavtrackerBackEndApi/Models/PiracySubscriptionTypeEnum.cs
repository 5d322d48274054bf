namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The piracy subscription types, with the values of the portal service's PiracyType.
    /// </summary>
    public enum PiracySubscriptionTypeEnum
    {
        None = 0,
        Standard = 1,
        OverlayOnly = 2,
        ReportOnly = 3
    }
}
