using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NavBox.ConfigUtil;
using Xunit;
using ZalroVan.Auxiliary;
using ZalroVan.BL.ProductCatalog;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.OfflineTransport
{
    [Collection(NavBoxStandInFixture.Collection)]
    public class NavBoxRestApiTransportTests : IDisposable
    {
        private readonly NavBoxStandInFixture _navBox;
        private readonly NavBoxRestApiTransport _transport;

        public NavBoxRestApiTransportTests(NavBoxStandInFixture navBox)
        {
            _navBox = navBox;
            // Resetting the device discards routes, portfolio edits, log entries and sync counts
            // left by an earlier test, so every test starts from the seed.
            navBox.Device.Reset();
            _transport = new NavBoxRestApiTransport(new NavBoxInfo { HostName = "127.0.0.1", Token = navBox.Device.NavBoxToken, UsbSerialNumber = "NS-77" });
            Assert.Equal(OfflineTransportInitializationResult.Succeeded, _transport.Initialize(out var mode, out var settingsTimeStamp));
            Assert.Equal(ApplicationMode.NavBox, mode);
            // The time stamp is compared in UTC so the machine's time zone does not affect the
            // result.
            Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), settingsTimeStamp.ToUniversalTime());
        }

        public void Dispose()
        {
            _transport.Uninitialize();
        }

        [Fact]
        public void VesselDetailsAndEncPortfolio()
        {
            var vessel = _transport.GetVesselDetails();

            Assert.Equal("Nordic Tern", vessel.Name);
            Assert.Equal(EncDatabase.Telrovel, vessel.ENCDatabase);
            Assert.Equal(new[] { 59.62, 59.34, 59.05 }, vessel.Track.Select(p => p.Latitude));
            // The view model exposes nullable longitudes, hence the double? array, and keeps the
            // track's order.
            Assert.Equal(new double?[] { 10.61, 10.52, 10.42 }, new VesselDetailsViewModel(vessel).Track.Select(p => p.Longitude));
            Assert.Equal("NS-77", vessel.NavBoxes.Single().SerialNumber);
            // The ENC group must hold exactly one type, TELROVEL, matching the vessel's ENC
            // database.
            var encType = _transport.GetVesselPortfolio().Single(g => g.GroupCode == "ENC").Types.Single();
            Assert.Equal("TELROVEL", encType.TypeCode);
            Assert.Equal(new[] { "TV4A1201", "TV5A1207" }, encType.Products.Select(p => p.ProductCode));
        }

        /// <summary>
        /// The chart catalog as the loader reads it offline (LoadProductCatalogByOfflineTransport):
        /// the NavBox's copy of the catalog server's, with the cells of the vessel's database.
        /// </summary>
        [Fact]
        public void ChartCatalogIsReadFromTheNavBox()
        {
            // Only the catalog stream is used; the second out stream is discarded.
            _transport.GetChartCatalogStreams("ProductCatalog", out var catalogStream, out _);
            var data = new MemoryStream();
            catalogStream.CopyTo(data);
            // The copy is rewound so the reader starts from the first byte.
            data.Position = 0;
            // The second slot stands for the reader's out parameter; reflection writes the value
            // back into args[1] after Invoke.
            var args = new object[] { data, null };

            // ReadCatalogFromStream is private and static, so it is reached by reflection with
            // those binding flags.
            var catalog = (global::ProductCatalog.ProductCatalog)typeof(ProductCatalogLoader).GetMethod("ReadCatalogFromStream", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

            // The out value comes back boxed as uint, so it must be compared with 2u rather than
            // 2.
            Assert.Equal(2u, args[1]);
            // Product lookup goes by group, type name taken from the enum and product code, with
            // no fourth key.
            Assert.Equal("Oslofjord", catalog.FindProduct("ENC", EncDatabase.Telrovel.ToString(), "TV4A1201", null).Name);
        }

        [Fact]
        public void RouteSavedThenDeleted()
        {
            // The reset device holds one seeded route, "Oslo - Skagen".
            Assert.Equal("Oslo - Skagen", _transport.GetRoutes().Single().Name);
            var route = new FullRoute(new Route
            {
                Name = "Skagen - Oslo",
                Waypoints = new[]
                {
                    new Route.Waypoint { Name = "Skagen", Latitude = 57.75, Longitude = 10.65 },
                    new Route.Waypoint { Name = "Oslo", Latitude = 59.9, Longitude = 10.74 }
                }
            });
            // SaveRoute fills this list with the new route's id, which is the only way the test
            // learns it.
            var routeIds = new List<int>();

            Assert.Equal(SetOpAreaResult.Set, _transport.SaveRoute(route, routeIds));
            var saved = _transport.GetRoutes().Single(r => r.ID == routeIds.Single());
            Assert.Equal("Skagen - Oslo", saved.Name);
            // The saved route keeps both waypoints.
            Assert.Equal(2, saved.WaypointCount);

            // After deletion the id no longer appears among the routes.
            Assert.Equal(SetOpAreaResult.Set, _transport.DeleteRoute(saved.ID));
            Assert.DoesNotContain(_transport.GetRoutes(), r => r.ID == saved.ID);
        }

        [Fact]
        public void PaperPortfolioSavedIsReadBack()
        {
            Assert.Equal("2301", _transport.GetPaperCorrectionsForVessel(PaperProductTypeEnum.PaperChart, false).Single().Name);
            _transport.GetVesselDetails();
            var portfolio = _transport.GetPaperPortfolio();
            Assert.Equal(new[] { "2301", "NP100" }, portfolio.Select(i => i.ProductId));

            // The edit drops "2301", keeps "NP100" and appends "2302". The saved list replaces the
            // portfolio, so the read-back order is NP100 then 2302.
            var edited = portfolio.Skip(1).ToList();
            edited.Add(new EditedPaperPortfolioItem { ProductId = "2302", ProductType = 1, PaperProductTypeId = 1, EditionDate = new DateTime(2024, 1, 1), Status = 1 });
            Assert.Equal(SetOpAreaResult.Set, _transport.SavePaperProductsPortfolio(edited));

            Assert.Equal(new[] { "NP100", "2302" }, _transport.GetPaperPortfolio().Select(i => i.ProductId));
        }

        [Fact]
        public void LogAndDatabaseSyncReachTheNavBox()
        {
            // The log call is made first, then the update command; the device must record one of
            // each.
            _transport.Log(Logger.LoggingType.Warning, "[Test]", "chart update late");
            Assert.Equal(UpdateNavboxCommandResultEnum.Succeeded, _transport.SendUpdateCommandToNavBox());

            var entry = _navBox.Device.LogEntries.Single();
            // The log level arrives at the device as its name, "Warning".
            Assert.Equal("Warning", (string)entry["type"]);
            Assert.Equal("chart update late", (string)entry["message"]);
            Assert.Equal(1, _navBox.Device.SyncRequests);
        }
    }
}
