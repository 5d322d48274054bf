using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;
using ZalroVan.UI.Models;

namespace ZalroVan.Tests.Fleet
{
    /// <summary>
    /// The fleet and vessel jobs against the back-end stand-in's seed data (the admin sees every
    /// customer; the Northwind Tankers are a sub-customer of Northwind Shipping). The fleet loads
    /// through UserConfigurationManager's own load; its public entry points first read
    /// CurrentConfiguration, which the test host can't build (its piracy state holds a WPF timer),
    /// so the load is started as UpdateFleet starts it online, with the signed-in user set as
    /// SetCurrentUser sets it.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class FleetJobTests
    {
        private const int Aurora = 101;
        private const int Borealis = 102;
        private const int BalticStar = 104;
        private readonly IOnlineTransport _transport;

        public FleetJobTests()
        {
            _transport = OnlineSession.SignedIn();
            typeof(UserConfigurationManager).GetProperty(nameof(UserConfigurationManager.CurrentUser))
                .SetValue(UserConfigurationManager.Instance, _transport.GetUserDetails(null));
        }

        private static UserConfigurationManager.FleetInfo LoadFleet()
        {
            var loaded = new TaskCompletionSource<UserConfigurationManager.FleetInfo>();
            EventHandler<UserConfigurationManager.FleetInfo> handler = (sender, info) => loaded.TrySetResult(info);
            UserConfigurationManager.Instance.FleetUpdated += handler;
            try
            {
                typeof(UserConfigurationManager).GetMethod("LoadFleetFromServer", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(UserConfigurationManager.Instance, new object[] { ZalroVan.PortalService.FleetFilter.None, 0 });
                Assert.True(loaded.Task.Wait(TimeSpan.FromSeconds(30)));
                return loaded.Task.Result;
            }
            finally
            {
                UserConfigurationManager.Instance.FleetUpdated -= handler;
            }
        }

        [Fact]
        public void TheFleetLoadsIntoItsCustomerTreeWithPositionsAndFavourites()
        {
            var fleet = LoadFleet();

            var northwind = FleetViewModel.CustomersInTree(fleet.RootCustomer).Single(c => c.Name == "Northwind Shipping");
            var tankers = Assert.Single(northwind.SubCustomers);
            Assert.Equal("Northwind Tankers", tankers.Name);
            Assert.Equal(new[] { "Northwind Aurora", "Northwind Borealis" }, northwind.Vessels.Select(v => v.Vessel.Name));
            Assert.Equal("Northwind Crest", Assert.Single(tankers.Vessels).Vessel.Name);

            var vessels = fleet.Vessels.ToDictionary(v => v.Vessel.Id.Value, v => v.Vessel);
            Assert.Equal(vessels.Keys.OrderBy(id => id), FleetViewModel.VesselsInTree(fleet.RootCustomer).Select(v => v.Vessel.Id.Value).OrderBy(id => id));
            Assert.All(vessels.Values, v => Assert.NotNull(v.Position));
            Assert.Equal(new[] { Aurora }, vessels.Values.Where(v => v.IsFavorite).Select(v => v.Id.Value));
            // The crown colour reads the speed ranges in ascending order.
            Assert.True(vessels[Aurora].SpeedRangeInfo.IsActive);
            Assert.Equal(new[] { 0d, 10, 13 }, vessels[Aurora].SpeedRangeInfo.RangeItems.Select(r => r.RangeStart));
        }

        [Fact]
        public void AFavouriteIsSetAndReadBackWithTheFleet()
        {
            try
            {
                Assert.True(_transport.SetFavoriteStateForVessel(Borealis, true));
                Assert.True(LoadFleet().Vessels.Single(v => v.Vessel.Id == Borealis).Vessel.IsFavorite);
                Assert.True(_transport.GetFavoriteStateForVessel(Borealis));
            }
            finally
            {
                _transport.SetFavoriteStateForVessel(Borealis, false);
            }
            Assert.False(LoadFleet().Vessels.Single(v => v.Vessel.Id == Borealis).Vessel.IsFavorite);
        }

        [Fact]
        public void AVesselImageIsStoredAndReadBack()
        {
            var image = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

            Assert.True(_transport.SetVesselImage(BalticStar, image));

            Assert.Equal(image, _transport.GetVesselImage(BalticStar));
            Assert.Equal(image, _transport.GetVesselAdditionalInfo(BalticStar).PreviewImageBytes);
        }

        /// <summary>
        /// The vessel layer simplifies the track: points within the tolerance of the line between
        /// the kept points go, the ends and a corner stay, and each point keeps its colour index.
        /// </summary>
        [Theory]
        [InlineData(0.5, new[] { 0, 3, 5 })]
        [InlineData(5, new[] { 0, 5 })]
        public void TheTrackKeepsItsEndsAndCorners(double tolerance, int[] kept)
        {
            var points = new List<Tuple<TrackPoint, int>>();
            foreach (var (lon, lat) in new[] { (0d, 0d), (1, 0.1), (2, -0.1), (3, 0), (4, 1), (5, 2) })
                points.Add(Tuple.Create(new TrackPoint { Longitude = lon, Latitude = lat }, points.Count));

            var reduced = DouglasPeucker.Reduce(points, tolerance);

            Assert.Equal(kept, reduced.Select(p => p.Item2));
        }
    }
}
