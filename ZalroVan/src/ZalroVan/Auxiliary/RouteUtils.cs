/*
 * Geometry helpers for routes. They sum leg lengths, compute map bounding rectangles for waypoint
 * lists and routes, and convert business-layer routes into the portal service's Route and Waypoint
 * types. Each leg's shape is chosen by its starting waypoint: great circle if IsGreatCircle is
 * set, otherwise rhumb line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using MapControl;
using ZalroVan.BL.Routes;
using ZalroVan.PortalService;

namespace ZalroVan.Auxiliary
{
    internal class RouteUtils
    {
        public static double CalculateRouteLength(IRoute route)
        {
            if (route == null
                || route.Waypoints == null
                || route.Waypoints.Count <= 0)
            {
                return 0.0;
            }
            double len = 0.0;
            // Leg i runs from waypoint i to i+1 and uses the starting waypoint's IsGreatCircle
            // flag. A single waypoint has no legs, so the length is 0.
            for (int i = 0; i + 1 < route.Waypoints.Count; ++i)
            {
                var wp0 = route.Waypoints[i];
                var wp1 = route.Waypoints[i + 1];
                if (wp0.IsGreatCircle)
                {
                    len += GeoTools.GetGreatCircleDistance(wp0.Position, wp1.Position);
                }
                else
                {
                    len += GeoTools.GetRhumbDistance(wp0.Position, wp1.Position);
                }
            }
            return len;
        }
        public static LocationRect CalculateWaypointsBounding(ObservableCollection<IWaypoint> waypoints)
        {
            int cntWp = waypoints.Count;
            if (1 == cntWp)
            {
                // A lone waypoint gets a box 10 degrees of latitude each side and 10 degrees of
                // longitude each side, with longitudes wrapped into -180..180.
                return new LocationRect(waypoints[0].Position.Latitude + 10.0, GeoTools.MapLongitudeTo180_180(waypoints[0].Position.Longitude - 10.0), waypoints[0].Position.Latitude - 10.0, GeoTools.MapLongitudeTo180_180(waypoints[0].Position.Longitude + 10.0));
            }
            if (1 < cntWp)
            {
                var bound = new List<Location>();
                // Great-circle legs contribute generated arc points, because the arc can bulge
                // beyond its endpoints. Rhumb legs contribute only their two endpoints.
                for (int j = 1; j < cntWp; j++)
                {
                    var wp0 = waypoints[j - 1];
                    var wp1 = waypoints[j];
                    if (wp0.IsGreatCircle)
                    {
                        bound.AddRange(GeoTools.GenerateGreatCircle(wp0.Position, wp1.Position, true));
                    }
                    else
                    {
                        bound.Add(wp0.Position);
                        bound.Add(wp1.Position);
                    }
                }
                return MapControl.GeoTools.CalculateBounding(bound);
            }

            // An empty list gives null, not an empty rectangle.
            return null;
        }
        public static LocationRect CalculateRouteBounding(IRoute route)
        {
            var bound = new List<Location>();
            var wpts = route.Waypoints;
            int cntWp = wpts.Count;
            if (1 == cntWp)
            {
                // Unlike CalculateWaypointsBounding, a single waypoint here yields a zero-size
                // rectangle at its own position, with no padding.
                return new LocationRect(wpts[0].Position, wpts[0].Position);
            }
            if(1 < cntWp)
            {
                for(int j = 0; j < cntWp; j++)
                {
                    var wp0 = wpts[j];
                    bound.Add(wp0.Position);
                    
                    if(j < cntWp - 1)
                    {
                        var wp1 = wpts[j + 1];
                        // Rhumb legs are sampled with a step of 100 × 1852, i.e. 100 nautical
                        // miles in meters, so the box follows the line's path and not only its
                        // ends.
                        var coords = wp0.IsGreatCircle ? GeoTools.GenerateGreatCircle(wp0.Position, wp1.Position, false) : GeoTools.GenerateRhumbline(wp0.Position, wp1.Position, false, 100 * 1852.0);
                        if(0 < coords.Count)
                        {
                            // Generated coordinates are copied into new Location objects before
                            // being added to the bound.
                            bound.AddRange(coords.Select(coord => new Location(coord.Latitude, coord.Longitude)));
                        }
                    }
                }
                return MapControl.GeoTools.CalculateBounding(bound);
            }
            return null;
        }

        /// <summary>
        /// Converts ZalroVan.BL.Routes.IRoute to PortalService.Route
        /// </summary>
        public static Route GetRoute(IRoute route)
        {
            if (route == null)
            {
                return null;
            }
            // A null waypoint list stays null, not an empty array. Null waypoints inside the list
            // map to null entries through GetWaypoint.
            return new Route
            {
                ID = route.ID,
                Name = route.Name,
                CreatedOn = route.CreatedOn,
                Waypoints = route.Waypoints != null ? route.Waypoints.Select(GetWaypoint).ToArray() : null,
                UpdatedOn = route.UpdatedOn
            };
        }

        /// <summary>
        /// Flattens Position into separate Latitude and Longitude fields; Position is read without
        /// a null check.
        /// </summary>
        private static Route.Waypoint GetWaypoint(IWaypoint waypoint)
        {
            if (waypoint == null)
            {
                return null;
            }
            return new Route.Waypoint
            {
                Name = waypoint.Name,
                Latitude = waypoint.Position.Latitude,
                Longitude = waypoint.Position.Longitude,
                GreatCircle = waypoint.IsGreatCircle
            };
        }
    }
}
