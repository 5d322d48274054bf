/*
 * Notification types offset from the TelrovelNotifications base of 16, so News is 16 + 16 = 32 and
 * PendingApproval is 16 + 32 = 48.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum NotificationTypeEnum
    {
        News = (int)NotificationServiceEnum.TelrovelNotifications + 16,
        PendingApproval = (int)NotificationServiceEnum.TelrovelNotifications + 32
    }
}
