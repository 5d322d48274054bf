/*
 * Chooses the view for a notification action's details from the runtime type of its Info, passing
 * the full info and notification manager on to that view; a null Info or any other type gives
 * null.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;
using ZalroVan.UI.Controllers;

namespace ZalroVan.UI.Models.Notifications
{
    class ActionInfoViewFactory
    {
        public static ActionInfoView GetActionView(ActionFullInfoViewModel actionFullInfo, NotificationManager notificationManager)
        {
            if (actionFullInfo.Info != null)
            {
                var type = actionFullInfo.Info.GetType();

                // Exact type match, so a subclass of either type falls through to null.
                if(type == typeof(OrderEventFullInfo))
                {
                return new OrderEventView(actionFullInfo, notificationManager);
                }
                else if(type == typeof(NewsItemFullInfo))
                {
                    return new NewsItemView(actionFullInfo, notificationManager);
                }
            }

            return null;
        }
    }
}
