using System;
using System.Threading;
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
            // Resetting undoes changes such as the Online mode that one of the tests below sets.
            navBox.Device.Reset();
        }

        [Fact]
        public void InitializeConnectsToReachableNavBox()
        {
            var manager = OfflineTransportManager.Instance;
            try
            {
                // The token carries a trailing CR LF and initialization still succeeds, so the
                // manager has to accept a token in that form.
                var result = manager.Initialize(ApplicationMode.NavBox, new NavBoxInfo { HostName = "127.0.0.1", Token = _navBox.Device.NavBoxToken + "\r\n" });

                Assert.Equal(OfflineTransportManager.InitializationResult.Success, result);
                Assert.Equal(OfflineTransportManager.OfflineTransportType.NavBox, manager.TransportType);
                Assert.Equal("Nordic Tern", manager.CurrentTransport.GetVesselDetails().Name);
            }
            finally
            {
                // The null check covers an initialization that failed and left no transport.
                manager.CurrentTransport?.Uninitialize();
            }
        }

        [Fact]
        public void NavStickWaitHandsOverTheTransportOnlyOnceReady()
        {
            var manager = OfflineTransportManager.Instance;
            using (var ready = new ManualResetEventSlim())
            {
                // The handler is kept in a variable so the same delegate can be removed in
                // finally; otherwise the singleton would keep calling it in later tests.
                EventHandler onReady = (sender, e) => ready.Set();
                manager.TransportReady += onReady;
                try
                {
                    // In NavStick mode without NavBox info, Initialize asks for a wait and leaves
                    // no current transport.
                    Assert.Equal(OfflineTransportManager.InitializationResult.WaitingForNavStickNeeded, manager.Initialize(ApplicationMode.NavStick, null));
                    Assert.Null(manager.CurrentTransport);

                    // Online chosen: a stick found after that is not taken.
                    manager.StopWaitingForNavStick();
                    // The wait is started and then stopped at once. The three seconds without
                    // TransportReady and the null transport show that a stick found after the stop
                    // is not taken.
                    manager.WaitForNavStick(new NavBoxRestApiTransport(new NavBoxInfo { HostName = "127.0.0.1", Token = _navBox.Device.NavBoxToken }), ApplicationMode.NavStick);
                    manager.StopWaitingForNavStick();
                    Assert.False(ready.Wait(TimeSpan.FromSeconds(3)));
                    Assert.Null(manager.CurrentTransport);

                    // The stick's NavBoxInfo names the stand-in.
                    manager.WaitForNavStick(new NavBoxRestApiTransport(new NavBoxInfo { HostName = "127.0.0.1", Token = _navBox.Device.NavBoxToken }), ApplicationMode.NavStick);
                    // Thirty seconds is only an upper bound; the event is set as soon as the
                    // transport connects.
                    Assert.True(ready.Wait(TimeSpan.FromSeconds(30)));
                    Assert.Equal("Nordic Tern", manager.CurrentTransport.GetVesselDetails().Name);
                    // The status text names the host the transport connected to.
                    Assert.Equal("Connected to NavBox 127.0.0.1", manager.CurrentTransport.StatusInfo.Text);
                }
                finally
                {
                    manager.TransportReady -= onReady;
                    // Stopping the wait here keeps a pending wait from handing a transport to the
                    // next test.
                    manager.StopWaitingForNavStick();
                    manager.CurrentTransport?.Uninitialize();
                }
            }
        }

        /// <summary>
        /// A NavBox set to online mode, found after the wait for the NavStick, is not taken: the
        /// start page goes online, as it does when the stick is in at the start.
        /// </summary>
        [Fact]
        public void NavStickWaitHandsOnTheNavBoxsOnlineMode()
        {
            var manager = OfflineTransportManager.Instance;
            // The device now reports Online mode; the next test's constructor resets it.
            _navBox.Device.SetMode("Online");
            using (var ready = new ManualResetEventSlim())
            {
                EventHandler onReady = (sender, e) => ready.Set();
                manager.TransportReady += onReady;
                try
                {
                    Assert.Equal(OfflineTransportManager.InitializationResult.WaitingForNavStickNeeded, manager.Initialize(ApplicationMode.NavStick, null));
                    manager.StopWaitingForNavStick();
                    manager.WaitForNavStick(new NavBoxRestApiTransport(new NavBoxInfo { HostName = "127.0.0.1", Token = _navBox.Device.NavBoxToken }), ApplicationMode.NavStick);
                    // TransportReady is raised even though no transport is taken, so the outcome
                    // has to be read from NavStickWaitResult.
                    Assert.True(ready.Wait(TimeSpan.FromSeconds(30)));

                    Assert.Equal(OfflineTransportManager.InitializationResult.OfflineTransportNotAvailable, manager.NavStickWaitResult);
                    Assert.Null(manager.CurrentTransport);
                }
                finally
                {
                    manager.TransportReady -= onReady;
                    manager.StopWaitingForNavStick();
                    manager.CurrentTransport?.Uninitialize();
                }
            }
        }

        /// <summary>
        /// A stick whose NavBox refuses its token, found after the wait, ends the wait with the
        /// error a start with the stick in gives.
        /// </summary>
        [Fact]
        public void NavStickWaitWithARefusedTokenEndsWithTheStartsError()
        {
            var manager = OfflineTransportManager.Instance;
            // The count is raised with Interlocked because the handler may run on another thread
            // than the test.
            var raised = 0;
            using (var ready = new ManualResetEventSlim())
            {
                EventHandler onReady = (sender, e) => { Interlocked.Increment(ref raised); ready.Set(); };
                manager.TransportReady += onReady;
                try
                {
                    Assert.Equal(OfflineTransportManager.InitializationResult.WaitingForNavStickNeeded, manager.Initialize(ApplicationMode.NavStick, null));
                    manager.StopWaitingForNavStick();
                    manager.WaitForNavStick(new NavBoxRestApiTransport(new NavBoxInfo { HostName = "127.0.0.1", Token = "wrong token" }), ApplicationMode.NavStick);
                    Assert.True(ready.Wait(TimeSpan.FromSeconds(30)));

                    Assert.Equal(OfflineTransportManager.InitializationResult.NavBoxInInvalidState, manager.NavStickWaitResult);
                    // The event is raised exactly once for a failed wait, not repeated.
                    Assert.Equal(1, raised);
                    Assert.Null(manager.CurrentTransport);
                }
                finally
                {
                    manager.TransportReady -= onReady;
                    manager.StopWaitingForNavStick();
                    manager.CurrentTransport?.Uninitialize();
                }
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
            // A null host stands for no NavBox info at all, not info with empty fields.
            var navBoxInfo = hostName == null ? null : new NavBoxInfo { HostName = hostName, Token = token };
            try
            {
                // The mode and the expected result arrive as strings in the inline data and are
                // parsed into their enums here.
                var result = manager.Initialize(Enum.Parse<ApplicationMode>(previousMode), navBoxInfo);

                Assert.Equal(Enum.Parse<OfflineTransportManager.InitializationResult>(expected), result);
            }
            finally
            {
                // The NavStick case without info leaves a wait running, which must be stopped
                // before the next test.
                manager.StopWaitingForNavStick();
                manager.CurrentTransport?.Uninitialize();
            }
        }
    }
}
