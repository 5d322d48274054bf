using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZalroVan.AccountManagement;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.Tests.Online;
using ZalroVan.UI.Models;

namespace ZalroVan.Tests.Fleet
{
    /// <summary>
    /// The fleet and a vessel's details, loaded through UserConfigurationManager as the map page's
    /// fleet panel and vessel panel load them, from the back-end stand-in's seed data (the admin
    /// sees every customer; the Northwind Tankers are a sub-customer of Northwind Shipping).
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class FleetJobTests
    {
        private const int Aurora = 101;
        private const int Borealis = 102;
        private const int Crest = 103;
        private const int BalticStar = 104;

        /// <summary>
        /// Signs the admin in as the login page does; the manager's fleet calls need its user.
        /// </summary>
        public FleetJobTests()
        {
            var completed = new TaskCompletionSource<AuthenticationManager.LoginCompletedInfo>();
            EventHandler<AuthenticationManager.LoginCompletedInfo> handler = (sender, info) => completed.TrySetResult(info);
            AuthenticationManager.Instance.LoginCompleted += handler;
            try
            {
                AuthenticationManager.Instance.Login(OnlineSession.AdminName, OnlineSession.AdminPassword);
                Assert.True(completed.Task.Wait(TimeSpan.FromSeconds(30)));
            }
            finally
            {
                AuthenticationManager.Instance.LoginCompleted -= handler;
            }
            Assert.Equal(AuthenticationManager.LoginStatus.Succeeded, completed.Task.Result.LoginStatus);
            UserConfigurationManager.Instance.Initialize();
        }

        private static UserConfigurationManager.FleetInfo LoadFleet()
        {
            var loaded = new TaskCompletionSource<UserConfigurationManager.FleetInfo>();
            EventHandler<UserConfigurationManager.FleetInfo> handler = (sender, info) => loaded.TrySetResult(info);
            UserConfigurationManager.Instance.FleetUpdated += handler;
            try
            {
                UserConfigurationManager.Instance.UpdateFleet();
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
            Assert.All(vessels.Values, v => Assert.NotNull(v.Position));
            Assert.Equal(new[] { Aurora }, vessels.Values.Where(v => v.IsFavorite).Select(v => v.Id.Value));
            // Speed ranges come in ascending order, as the crown colour reads them.
            Assert.True(vessels[Aurora].SpeedRangeInfo.IsActive);
            Assert.Equal(new[] { 0d, 10, 13 }, vessels[Aurora].SpeedRangeInfo.RangeItems.Select(r => r.RangeStart));
        }

        /// <summary>
        /// Northwind Crest sent no positions between 20 and 9 hours ago: its details still open,
        /// with an empty track.
        /// </summary>
        [Fact]
        public void AVesselWithoutPositionsInItsWindowOpens()
        {
            LoadFleet();

            var vessel = UserConfigurationManager.Instance.GetVessel(Crest, DateTime.UtcNow.AddHours(-18), DateTime.UtcNow.AddHours(-11));

            Assert.NotNull(vessel?.VesselDetail);
            Assert.Empty(vessel.VesselDetail.Track);
            Assert.Null(vessel.VesselDetail.Position);
        }

        [Fact]
        public void AFavouriteIsSetAndReadBack()
        {
            var borealis = LoadFleet().Vessels.Single(v => v.Vessel.Id == Borealis);
            try
            {
                borealis.SetIsFavoriteState(true);

                Assert.True(LoadFleet().Vessels.Single(v => v.Vessel.Id == Borealis).Vessel.IsFavorite);
                Assert.True(UserConfigurationManager.Instance.GetVessel(Borealis, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow).VesselDetail.IsFavorite);
            }
            finally
            {
                borealis.SetIsFavoriteState(false);
            }
            Assert.False(UserConfigurationManager.Instance.GetVessel(Borealis, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow).VesselDetail.IsFavorite);
        }

        [Fact]
        public void AVesselImageIsStoredAndReadBack()
        {
            var subModel = new VesselAdditionalInfoSubModel();
            var image = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

            Assert.True(subModel.SetVesselImage(BalticStar, image));

            Assert.Equal(image, subModel.GetVesselImage(BalticStar));
            Assert.Equal(image, subModel.GetVesselAdditionalInfo(BalticStar).PreviewImageBytes);
        }
    }
}
