using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using Route = ZalroVan.PortalService.Route;

namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// A route of the back end as an IRoute. A route sent without waypoints has only base data.
    /// </summary>
    class RouteFullInfoModel : FullRoute
    {
        public RouteFullInfoModel(RouteFullInfoViewModel route)
            : base(ToRoute(route))
        {
        }

        /// <summary>
        /// The portal route of a back-end route (null for none); the waypoints come only with a
        /// RouteFullInfoViewModel.
        /// </summary>
        public static Route ToRoute(RouteMetaInfoViewModel route)
        {
            return route == null ? null : new Route
            {
                ID = route.Id.GetValueOrDefault(),
                Name = route.Name,
                Length = route.LengthInMeters,
                CreatedOn = route.CreatedOn.GetValueOrDefault(),
                UpdatedOn = route.UpdatedOn.GetValueOrDefault(),
                Waypoints = (route as RouteFullInfoViewModel)?.Waypoints?.Select(w => new Route.Waypoint
                {
                    Name = w.Name,
                    Latitude = w.Latitude.GetValueOrDefault(),
                    Longitude = w.Longitude.GetValueOrDefault(),
                    GreatCircle = w.GreatCircle.GetValueOrDefault(),
                    DriftDirection = w.DriftDirection.GetValueOrDefault(),
                    DriftSpeed = w.DriftSpeed.GetValueOrDefault()
                }).ToArray()
            };
        }
    }
}
