using System.Text;
using Syncfusion.Pdf.Parsing;
using Xunit;
using ZalroVan.BL.Routes;
using ZalroVan.OnlineTransport;
using ZalroVan.Tests.Online;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.Routes
{
    /// <summary>
    /// The routes and passage plans jobs through the program's online transport against the
    /// back-end stand-in, with the route models the vessel's routes tab works on.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class RouteJobTests
    {
        private const int Aurora = 101;
        private const int Crest = 103;
        private readonly IOnlineTransport _transport;

        public RouteJobTests()
        {
            _transport = OnlineSession.SignedIn();
        }

        private static EditableRoute NewRoute(string name)
        {
            var route = new EditableRoute(name);
            route.Waypoints.Add(new EditableWaypoint { Name = "Hoek", Latitude = 51.98, Longitude = 4.05 });
            route.Waypoints.Add(new EditableWaypoint { Latitude = 53.7, Longitude = 6.5, IsGreatCircle = true });
            route.Waypoints.Add(new EditableWaypoint { Latitude = 54.0, Longitude = 8.2 });
            return route;
        }

        /// <summary>
        /// Saved as the configuration manager saves online: the route written as a route file,
        /// imported for a new route, updated for a stored one.
        /// </summary>
        [Fact]
        public void RouteSavedListedAndReadBackWithItsWaypoints()
        {
            var route = NewRoute("Routes job passage");
            var routeId = Assert.Single(_transport.ImportRoutes(Aurora, route.Name + ".route", RouteTelrovelWriter.SerializeRouteToArray(route)).RouteIds);
            try
            {
                Assert.Equal(route.Name, Assert.Single(_transport.GetRoutes(Aurora), r => r.Id == routeId).Name);
                var stored = new RouteFullInfoModel(_transport.GetRouteFullInfo(routeId));
                Assert.True(route.IsEqual(stored));
                Assert.Equal("Hoek", stored.Waypoints[0].Name);
                // The back end tells the length in nautical miles; the route model has metres.
                Assert.InRange(stored.Length, route.TotalLength * 0.99, route.TotalLength * 1.01);

                var edited = new EditableRoute(stored);
                edited.Waypoints.RemoveAt(1);
                edited.Name = "Routes job passage, direct";
                Assert.Equal(new[] { routeId }, _transport.UpdateRoute(routeId, edited.Name + ".route", RouteTelrovelWriter.SerializeRouteToArray(edited)).RouteIds);
                var updated = new RouteFullInfoModel(_transport.GetRouteFullInfo(routeId));
                Assert.True(edited.IsEqual(updated));
                // The edit keeps the waypoints' names.
                Assert.Equal("Hoek", updated.Waypoints[0].Name);
            }
            finally
            {
                Assert.True(_transport.DeleteRoute(routeId));
            }
            Assert.DoesNotContain(_transport.GetRoutes(Aurora), r => r.Id == routeId);
        }

        [Fact]
        public void RouteFileImportedAndExportedInEachFormat()
        {
            var file = Encoding.UTF8.GetBytes("name;latitude;longitude\nGenoa;44.4;8.9\nNice;43.7;7.3\nMarseille;43.3;5.35\n");
            var routeId = Assert.Single(_transport.ImportRoutes(Crest, "Ligurian coast.csv", file).RouteIds);
            try
            {
                var imported = new RouteFullInfoModel(_transport.GetRouteFullInfo(routeId));
                Assert.Equal("Ligurian coast", imported.Name);
                foreach (var format in _transport.GetAvailableRouteExportFormats())
                {
                    var exported = _transport.GetRouteExportData(routeId, format.Format);
                    // What a format exports imports again as the same route.
                    var againId = Assert.Single(_transport.ImportRoutes(Crest, "Ligurian coast" + format.Extension, exported).RouteIds);
                    Assert.True(new EditableRoute(imported).IsEqual(new RouteFullInfoModel(_transport.GetRouteFullInfo(againId))), format.Format);
                    Assert.True(_transport.DeleteRoute(againId));
                }
                var broken = _transport.ImportRoutes(Crest, "broken.csv", Encoding.UTF8.GetBytes("name;latitude;longitude\nA;95;1\n"));
                Assert.Empty(broken.RouteIds);
                Assert.NotEmpty(broken.ErrorMessage);
            }
            finally
            {
                _transport.DeleteRoute(routeId);
            }
        }

        /// <summary>
        /// The vessel panel selects route 2 as -2 (routes go by negated ids beside passage plans);
        /// the routes sub-model negates it back for the transport.
        /// </summary>
        [Fact]
        public void RouteAndPassagePlanActivatedAndDeactivated()
        {
            Assert.True(_transport.ActivateRouteForVessel(Aurora, 2));
            try
            {
                var active = new ActivePassagePlanOrRouteModel(null, new RouteFullInfoModel(_transport.GetVesselActiveRouteFullInfo(Aurora)));
                Assert.Equal(2, active.Route.ID);
                Assert.Equal(3, active.Route.WaypointCount);
                Assert.True(_transport.DeactivateRouteForVessel(Aurora, active.Route.ID));
                Assert.Null(_transport.GetVesselActiveRouteFullInfo(Aurora));
            }
            finally
            {
                _transport.ActivateRouteForVessel(Aurora, 1);
            }

            Assert.Null(_transport.GetVesselActivePassagePlanRouteInfo(Crest));
            Assert.True(_transport.ActivatePassagePlanForVessel(Crest, 2));
            var plan = _transport.GetVesselActivePassagePlanRouteInfo(Crest);
            Assert.Equal(2, plan.PassagePlanId);
            Assert.Equal("Genoa - Marseille", new RouteFullInfoModel(plan.Route).Name);
            Assert.True(_transport.DeactivatePassagePlanForVessel(Crest, 2));
            Assert.Null(_transport.GetVesselActivePassagePlanRouteInfo(Crest));
        }

        /// <summary>
        /// The details view shows the plan's PDF page by page; the plan's route has its waypoints.
        /// </summary>
        [Fact]
        public void PassagePlanDetailsWithItsPdfAndRoute()
        {
            var listed = Assert.Single(_transport.GetPassagePlans(Aurora));
            var details = _transport.GetPassagePlanFullInfo(listed.Id.Value);
            Assert.Equal(("Rotterdam", "Hamburg"), (details.DeparturePort, details.ArrivalPort));
            using (var document = new PdfLoadedDocument(details.PassagePlanPdf))
            {
                Assert.True(document.Pages.Count >= 1);
            }
            var route = new RouteFullInfoModel(_transport.GetPassagePlanRouteFullInfo(listed.Id.Value));
            Assert.Equal("Rotterdam - Hamburg", route.Name);
            Assert.Equal(6, route.WaypointCount);
        }
    }
}
