/*
 * Checks that EditableRoute keeps each leg length and the route totals current as waypoints are
 * added, inserted, removed or moved and as a waypoint's leg type changes. It also checks which
 * route names are valid, and that a route copied from a server RouteFullInfoModel compares equal
 * to it until the copy is edited. Leg lengths are compared with GeoTools distances to six decimal
 * places.
 */
using System.Collections.Generic;
using MapControl;
using Xunit;
using ZalroVan.BL.Routes;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Tests.Routes
{
    public class EditableRouteTests
    {
        /// <summary>
        /// Builds a bare waypoint; by default it is not great-circle, so the leg that starts from
        /// it is a rhumb leg.
        /// </summary>
        private static EditableWaypoint Point(double latitude, double longitude, bool isGreatCircle = false) =>
            new EditableWaypoint { Latitude = latitude, Longitude = longitude, IsGreatCircle = isGreatCircle };

        [Fact]
        public void LegLengthsFollowWaypointInsertRemoveAndLegType()
        {
            var route = new EditableRoute("Kiel - Halifax");
            // A named route with no waypoints is not valid; NameMustSuitAFileName shows one
            // waypoint is enough.
            Assert.False(route.IsValid);

            route.Waypoints.Add(Point(50, 0, isGreatCircle: true));
            route.Waypoints.Add(Point(50, 60));
            Assert.True(route.IsValid);
            // A leg length belongs to the waypoint where the leg ends, so the first waypoint has
            // none.
            Assert.Null(route.Waypoints[0].LegLength);
            // A leg takes the type of the waypoint it starts from.
            var greatCircle = GeoTools.GetGreatCircleDistance(new Location(50, 0), new Location(50, 60));
            var rhumb = GeoTools.GetRhumbDistance(new Location(50, 0), new Location(50, 60));
            // Along latitude 50 the rhumb line follows the parallel and is longer than the great
            // circle, so the two leg types give lengths this test can tell apart.
            Assert.True(rhumb > greatCircle);
            Assert.Equal(greatCircle, route.Waypoints[1].LegLength.Value, 6);

            // Index 0 turns waypoint 0 into a rhumb waypoint, and the leg ending at waypoint 1 is
            // measured again as a rhumb leg.
            route.Waypoints[0].LegTypeIndex = 0;
            Assert.False(route.Waypoints[0].IsGreatCircle);
            Assert.Equal(rhumb, route.Waypoints[1].LegLength.Value, 6);
            Assert.Equal(rhumb, route.Length, 6);

            // The inserted waypoint splits the single leg in two, and both are rhumb legs:
            // waypoint 0 was switched above and Point defaults to rhumb.
            route.Waypoints.Insert(1, Point(55, 30));
            var first = GeoTools.GetRhumbDistance(new Location(50, 0), new Location(55, 30));
            var second = GeoTools.GetRhumbDistance(new Location(55, 30), new Location(50, 60));
            Assert.Equal(first, route.Waypoints[1].LegLength.Value, 6);
            Assert.Equal(second, route.Waypoints[2].LegLength.Value, 6);
            Assert.Equal(first + second, route.TotalLength, 6);

            // Once the first waypoint is removed, the former second waypoint starts the route and
            // loses its leg, so only the second leg counts.
            route.Waypoints.RemoveAt(0);
            Assert.Null(route.Waypoints[0].LegLength);
            Assert.Equal(second, route.TotalLength, 6);

            // Setting Position on the last waypoint measures the leg that ends there again.
            route.Waypoints[1].Position = new Location(50, 70);
            Assert.Equal(GeoTools.GetRhumbDistance(new Location(55, 30), new Location(50, 70)), route.TotalLength, 6);
        }

        /// <summary>
        /// Blank names and names holding '/' or ':' cannot be file names, so they make the route
        /// invalid.
        /// </summary>
        [Theory]
        [InlineData("Route 1", true)]
        [InlineData("  ", false)]
        [InlineData("Kiel/Halifax", false)]
        [InlineData("Kiel: Halifax", false)]
        public void NameMustSuitAFileName(string name, bool isValid)
        {
            var route = new EditableRoute(name);
            route.Waypoints.Add(Point(1, 1));
            Assert.Equal(isValid, route.IsValid);
        }

        [Fact]
        public void EditingACopyOfAServerRouteLeavesItAndTellsTheChange()
        {
            // Oslo is marked great-circle, but the only leg starts at Kiel, which is not, so the
            // copy's length below is a rhumb distance.
            var server = new RouteFullInfoModel(new RouteFullInfoViewModel(7, "Kiel - Oslo", 300, waypoints: new List<WaypointViewModel>
            {
                new WaypointViewModel(name: "Kiel", latitude: 54.3, longitude: 10.2, greatCircle: false),
                new WaypointViewModel(name: "Oslo", latitude: 59.9, longitude: 10.7, greatCircle: true),
            }));
            Assert.False(server.HasOnlyBaseData);
            // The back end gives nautical miles; a route's length is in metres, as GeoTools gives it.
            Assert.Equal(300 * 1852.0, server.Length);

            var edited = new EditableRoute(server);
            Assert.Equal(7, edited.RouteId);
            Assert.True(edited.IsEqual(server));
            Assert.Equal(GeoTools.GetRhumbDistance(new Location(54.3, 10.2), new Location(59.9, 10.7)), edited.Length, 6);

            edited.Waypoints.Add(Point(60, 5));
            Assert.False(edited.IsEqual(server));
            Assert.Equal(2, server.WaypointCount);
            // A server route built from only an id and a name, with no waypoints, has only base
            // data.
            Assert.True(new RouteFullInfoModel(new RouteFullInfoViewModel(8, "Base data only")).HasOnlyBaseData);
        }
    }
}
