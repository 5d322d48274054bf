using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Tests.Online
{
    /// <summary>
    /// One call chain per job family of the online mode, through the program's transport against
    /// the back-end stand-in, signed in as the admin of the seed data.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class OnlineTransportJobTests
    {
        /// <summary>
        /// Id of the seed vessel "Northwind Aurora"; most calls below ask about it.
        /// </summary>
        private const int Aurora = 101;
        private readonly IOnlineTransport _transport;

        public OnlineTransportJobTests()
        {
            // All instances get the same transport, because the sign-in happens once per run.
            _transport = OnlineSession.SignedIn();
        }

        [Fact]
        public void FleetListsTheVesselsWithPositionsAndFavourites()
        {
            Assert.Contains(_transport.GetFleet(null, null), vessel => vessel.Id == Aurora && vessel.Name == "Northwind Aurora");
            // Asking for one vessel must yield exactly one entry, and that entry must carry a
            // position.
            Assert.NotNull(_transport.GetLatestPositionsForVessels(new[] { Aurora }).Single().Position);
            Assert.Contains(Aurora, _transport.GetFavoriteVesselIds());
        }

        [Fact]
        public void VesselDetailsComeWithTrackAndOperationalArea()
        {
            Assert.Equal("Northwind Aurora", _transport.GetVesselDetails(Aurora).Name);
            // The track is asked for the last 24 hours, so the seed must hold recent positions.
            Assert.NotEmpty(_transport.GetVesselTrack(Aurora, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow));
            // The operational area comes back as one string of semicolon-separated values.
            Assert.Equal("1202;1203;1212", _transport.GetVesselOperationalArea(Aurora));
        }

        /// <summary>
        /// A route file goes to the back end in a .zip archive and comes back as it was sent.
        /// </summary>
        [Fact]
        public void RouteImportedExportedAndDeleted()
        {
            // A header line and two waypoints, A and B, in semicolon-separated form.
            var file = Encoding.UTF8.GetBytes("name;latitude;longitude\nA;51.9;4.0\nB;52.5;4.2\n");

            // The route takes its name from the file name without its extension: "Test
            // passage.csv" becomes "Test passage".
            var imported = _transport.ImportRoutes(Aurora, "Test passage.csv", file);

            // Importing this one file must produce exactly one route id.
            var routeId = Assert.Single(imported.RouteIds);
            Assert.Contains(_transport.GetRoutes(Aurora), route => route.Id == routeId && route.Name == "Test passage");
            // The export returns the same bytes as were imported and the original file name.
            Assert.Equal(file, _transport.GetRouteExportData(routeId, out var fileName));
            Assert.Equal("Test passage.csv", fileName);
            // Deleting cleans up the imported route so later runs start from the seed.
            Assert.True(_transport.DeleteRoute(routeId));
        }

        [Fact]
        public void VesselAndFleetReportsComeAsFilesAndData()
        {
            // Report 1 of the vessel comes back as a named file whose text begins with its title.
            var report = _transport.GetReportFileDataByVessel(Aurora, 1, out var fileName);
            Assert.Equal("bridge-survey.txt", fileName);
            Assert.StartsWith("Bridge equipment survey", Encoding.UTF8.GetString(report));
            // The position report for the last day is asked for in decimal coordinates.
            Assert.NotEmpty(_transport.GetVesselPositionReport(Aurora, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow, CoordinatesFormatsEnum.Decimal));
            Assert.NotEmpty(_transport.GetFleetStatusReport(2));
        }

        [Fact]
        public void NotificationsOfTheChosenServicesArrive()
        {
            var services = _transport.GetAvailableNotificationServicesInfo();
            // A start date in 2000 places all of the seed's notifications inside the window.
            var latest = _transport.GetLatestNotifications(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), services);
            // At least one service must deliver a notification type with actions.
            Assert.Contains(latest.Notifications, service => service.NotificationActionTypesInfo.Any(type => type.Actions.Count > 0));
        }

        [Fact]
        public void UserObjectSavedReadAndDeleted()
        {
            var layer = _transport.GetDataLayers().First();
            // WKT gives a point as x then y, so this is longitude 4.1, latitude 52.0.
            var userObject = new DataLayerObjectInfoViewModel(layerId: layer.Id, name: "Test anchorage",
                geographyInfo: new GeographyInfo((int)DataLayerObjectGeographyFormat.Wkt, Encoding.UTF8.GetBytes("POINT (4.1 52.0)")));

            // UpdateDataObject returns the new object's id through its out parameter.
            Assert.True(_transport.UpdateDataObject(userObject, out var id));
            Assert.Equal("Test anchorage", _transport.GetDataObject(id).Name);
            Assert.True(_transport.DeleteDataObject(id));
        }

        [Fact]
        public void UsersAreListedWithTheirDetails()
        {
            // Exactly one user may have this e-mail address.
            var user = Assert.Single(_transport.GetUsers(), u => u.EMail == "ops@northwind.test");
            Assert.Equal("Olga Operations", _transport.GetUserDetails(user.Id).FullName);
        }

        [Fact]
        public void ProductsAreQuotedForOrdering()
        {
            Assert.NotEmpty(_transport.GetProductCategoriesAvailableForOrdering(Aurora).AvailableGroups);
            // The quotation for a single ENC product must include an ENC group.
            var quotation = _transport.GetQuotationForProducts(Aurora, new List<ProductKeyViewModel> { new ProductKeyViewModel("NL1NL01M") });
            Assert.Contains(quotation.Groups, group => group.GroupCode == "ENC");
        }

        [Fact]
        public void PortfolioHoldsTheVesselsChartsAndPaper()
        {
            Assert.Contains(_transport.GetVesselPortfolio(Aurora), group => group.GroupCode == "ENC");
            // The paper portfolio of the seed vessel includes product 1406.
            Assert.Contains(_transport.GetVesselPaperPortfolio(Aurora), item => item.ProductId == "1406");
        }
    }
}
