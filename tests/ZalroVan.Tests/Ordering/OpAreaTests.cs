using Xunit;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.Ordering
{
    /// <summary>
    /// The op-area tab's clone against the back-end stand-in. The clone reads the chosen vessel's
    /// area as UserConfigurationManager.GetVessel loads it and saves it for the edited vessel as
    /// VesselOpAreaSubModel.SaveOperationalArea does; both go through the configuration manager,
    /// whose entry points read CurrentConfiguration, which the test host can't build, so the
    /// transport calls they make are made here.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class OpAreaTests
    {
        private const int Aurora = 101;
        private const int Borealis = 102;
        private readonly IOnlineTransport _transport = OnlineSession.SignedIn();

        [Fact]
        public void TheClonedAreaIsSavedAsTheVesselsArea()
        {
            // GetVessel fetches the area only for a vessel that uses one.
            Assert.True(_transport.GetVesselDetails(Aurora).IsUsingOperationalArea);
            var area = _transport.GetVesselOperationalArea(Aurora);
            var own = _transport.GetVesselOperationalArea(Borealis);
            Assert.NotEqual(own, area);
            try
            {
                Assert.Equal(ModificationResultEnum.SetAutoNavBox, _transport.SetVesselOperationalArea(Borealis, area).ModificationResult);
                Assert.Equal(area, _transport.GetVesselOperationalArea(Borealis));
            }
            finally
            {
                _transport.SetVesselOperationalArea(Borealis, own);
            }
        }
    }
}
