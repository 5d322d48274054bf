namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Notification services; TelrovelNotifications at 16 is the base value that
    /// NotificationTypeEnum adds to.
    /// </summary>
    public enum NotificationServiceEnum
    {
        Orders = 0,
        TelrovelNotifications = 16
    }
}
