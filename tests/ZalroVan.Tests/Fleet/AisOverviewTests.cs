using System.Linq;
using Xunit;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.Fleet
{
    [Collection(OnlineCollection.Name)]
    public class AisOverviewTests
    {
        /// <summary>
        /// The AIS overview (UserConfigurationManager.GetAisOverviewObjects, counted by
        /// AisOverviewController): the vessels whose AIS sees the targets are the sources, drawn as
        /// stars; the ships they see are the targets, each with its position.
        /// </summary>
        [Fact]
        public void TheOverviewTellsSourcesFromTargets()
        {
            var objects = OnlineSession.SignedIn().GetAllTargets();

            Assert.All(objects, o => Assert.NotNull(o.LastPosition));
            Assert.Equal(new[] { "Baltic Star", "Northwind Aurora" }, objects.Where(o => o.IsAisSource == true).Select(o => o.Name).OrderBy(n => n));
            Assert.Equal(new[] { "Elbe Runner", "Gota Express", "Maas Trader" }, objects.Where(o => o.IsAisSource == false).Select(o => o.Name).OrderBy(n => n));
        }

        /// <summary>
        /// A target sent without its last position has no time to load a track up to: its track
        /// is switched on without a load.
        /// </summary>
        [Fact]
        public void ATargetWithoutPositionShowsItsTrackWithoutLoading()
        {
            var target = new TargetViewModel { VesselId = 101, Mmsi = 211000001 };

            target.IsTrackVisible = true;

            Assert.True(target.IsTrackVisible);
            Assert.False(target.IsLoadingTrack);
        }
    }
}
