using System;
using NavBox.ConfigUtil;
using Xunit;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.OfflineTransport
{
    [Collection(NavBoxStandInFixture.Collection)]
    public class OfflineTransportManagerTests
    {
        private readonly NavBoxStandInFixture _navBox;

        public OfflineTransportManagerTests(NavBoxStandInFixture navBox)
        {
            _navBox = navBox;
            navBox.Device.Reset();
        }

        [Fact]
        public void InitializeConnectsToReachableNavBox()
        {
            var manager = OfflineTransportManager.Instance;
            try
            {
                var result = manager.Initialize(ApplicationMode.NavBox, new NavBoxInfo { HostName = "127.0.0.1", Token = _navBox.Device.NavBoxToken + "\r\n" });

                Assert.Equal(OfflineTransportManager.InitializationResult.Success, result);
                Assert.Equal(OfflineTransportManager.OfflineTransportType.NavBox, manager.TransportType);
                Assert.Equal("Nordic Tern", manager.CurrentTransport.GetVesselDetails().Name);
            }
            finally
            {
                manager.CurrentTransport?.Uninitialize();
            }
        }

        [Theory]
        [InlineData("NavBox", null, null, "FailedToFindNavBoxInfo")]
        [InlineData("NavStick", null, null, "WaitingForNavStickNeeded")]
        [InlineData("NavStick", "127.0.0.1", "", "NavStickInInvalidState")]
        [InlineData("NavBox", "127.0.0.2", "token", "FailedToFindNavBox")]
        [InlineData("NavBox", "127.0.0.1", "wrong token", "NavBoxInInvalidState")]
        [InlineData("Online", "127.0.0.2", "token", "OfflineTransportNotAvailable")]
        [InlineData("Online", null, null, "OfflineTransportNotAvailable")]
        public void InitializeWithoutUsableNavBoxSaysWhy(string previousMode, string hostName, string token, string expected)
        {
            var manager = OfflineTransportManager.Instance;
            var navBoxInfo = hostName == null ? null : new NavBoxInfo { HostName = hostName, Token = token };
            try
            {
                var result = manager.Initialize(Enum.Parse<ApplicationMode>(previousMode), navBoxInfo);

                Assert.Equal(Enum.Parse<OfflineTransportManager.InitializationResult>(expected), result);
            }
            finally
            {
                manager.CurrentTransport?.Uninitialize();
            }
        }
    }
}
