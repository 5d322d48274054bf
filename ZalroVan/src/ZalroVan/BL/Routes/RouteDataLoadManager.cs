using System;
using System.Threading.Tasks;
using System.Windows;
using ZalroVan.Configurations;

namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// Loads the full data (waypoints) of routes that came with base data only.
    /// </summary>
    internal static class RouteDataLoadManager
    {
        /// <summary>
        /// Loads on a pool thread and hands the route, or null when it could not be loaded, to
        /// the callback on the UI thread.
        /// </summary>
        public static void LoadRouteData(RouteDataLoadInfo info)
        {
            if (info?.PostLoadAction == null)
                return;

            Task.Run(() =>
            {
                var route = UserConfigurationManager.Instance.GetRoute(info.RouteId, info.RouteType);
                Application.Current?.Dispatcher?.BeginInvoke(new Action(() => info.PostLoadAction(route)));
            });
        }
    }

    internal class RouteDataLoadInfo
    {
        /// <summary>
        /// A route of the type PassagePlanRoute is named by the id of its passage plan.
        /// </summary>
        public RouteDataLoadInfo(int routeId, RouteType routeType, Action<IRoute> postLoadAction)
        {
            RouteId = routeId;
            RouteType = routeType;
            PostLoadAction = postLoadAction;
        }

        public int RouteId { get; }

        public RouteType RouteType { get; }

        public Action<IRoute> PostLoadAction { get; }
    }
}
