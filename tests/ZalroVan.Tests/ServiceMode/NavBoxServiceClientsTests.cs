using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Xunit;
using ZalroVan.NavBoxSecurityInfoService;
using ZalroVan.NavBoxService;
using ZalroVan.OfflineTransport;
using ZalroVan.OfflineTransport.NavBoxTransportSecurity;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.ServiceMode
{
    /// <summary>
    /// The SOAP side of NavBox troubleshooting (NavBoxTroubleshootingModel.InitializeSecurity,
    /// IsNavBoxBusy and the checks over NavBoxClient) against the NavBox stand-in on 127.0.0.1:8007,
    /// with the clients wired in code as App.config wires them for the program.
    /// </summary>
    [Collection(NavBoxStandInFixture.Collection)]
    public class NavBoxServiceClientsTests
    {
        private readonly NavBoxStandInFixture _navBox;

        /// <summary>
        /// xUnit builds this class once per test while the fixture is shared by the collection, so
        /// the reset here gives each test the device's starting data.
        /// </summary>
        public NavBoxServiceClientsTests(NavBoxStandInFixture navBox)
        {
            _navBox = navBox;
            navBox.Device.Reset();
        }

        private static ServerSecurityInfoServiceClient SecurityInfo(int port = 8007)
        {
            return new ServerSecurityInfoServiceClient(new BasicHttpBinding(), new EndpointAddress($"http://127.0.0.1:{port}/NavBoxServiceHosting/SecurityInfoService"));
        }

        /// <summary>
        /// InitializeSecurity: the NavBox's clock and key, then the credentials of the NavStick.
        /// </summary>
        private NavBoxClient ConnectNavBox(string accessCode)
        {
            using (var securityInfo = SecurityInfo())
            {
                var info = securityInfo.GetServerInfo();
                // Credentials and Cryptographer are static, so these values hold for every later
                // client in the process until another connect overwrites them.
                Credentials.ServerDateTime = info.DateTime;
                Cryptographer.RsaServiceProvider.FromXmlString(info.XmlKey);
                // CheckConnection answers false here, before any credentials have been set.
                Assert.False(securityInfo.CheckConnection());
            }
            // The access code and the device's USB serial number give the user name and password;
            // a wrong code gives credentials the NavBox refuses with a fault.
            NavBoxTransport.GetNavBoxCredentials(accessCode, (string)_navBox.Device.Get("usbSerialNumber"), out var userName, out var password);
            ClientMessageInspector.SetCredentials(userName, password);

            var navBox = new NavBoxClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:8007/NavBoxServiceHosting/NavBox"));
            // The behavior is added to this client's endpoint, alongside the credentials just
            // given to ClientMessageInspector.
            navBox.Endpoint.EndpointBehaviors.Add(new ClientMessageInspectorBehavior());
            return navBox;
        }

        [Fact]
        public void NavBoxAnswersTheChecksOfTheNavStick()
        {
            using var navBox = ConnectNavBox((string)_navBox.Device.Get("accessCode"));

            Assert.Equal(Result.Succeeded, navBox.NavTrackerCheckEnabled(out var isEnabled));
            Assert.True(isEnabled);
            Assert.Equal(Result.Succeeded, navBox.NavTrackerGetMode(out var mode, out var dateset));
            Assert.Equal(NavTrackerMode.NavBox, mode);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), dateset);
            Assert.Equal(Result.Succeeded, navBox.NavTrackerGetVesselDetails(out var vessel));
            Assert.Equal("Nordic Tern", vessel.Name);
            Assert.True(vessel.CanHavePaperCharts);
            Assert.Equal("01330200", vessel.OperationalArea);
            Assert.Equal(new DateTime(2024, 5, 2, 6, 0, 0, DateTimeKind.Utc), vessel.Track.Last().Timestamp);
            Assert.Equal(Result.Succeeded, navBox.NavTrackerGetPaperPortfolio(out var portfolio, out var isDraft));
            Assert.Equal(new[] { 1, 2 }, portfolio.Select(i => i.ProductType));
            Assert.False(isDraft);
            Assert.Equal(Result.Succeeded, navBox.NavTrackerGetChartCatalog("ProductCatalog", out var catalogue, out var catalogueVersion));
            // BitConverter reads the first four bytes of catalogueVersion in the machine's byte
            // order as 2, and the catalogue itself starts with those same four bytes.
            Assert.Equal(2u, BitConverter.ToUInt32(catalogueVersion, 0));
            Assert.Equal(catalogueVersion, catalogue.Take(4));
        }

        [Fact]
        public void NavBoxRefusesAWrongAccessCode()
        {
            using var navBox = ConnectNavBox("not-the-access-code");
            // Assert.Throws needs exactly FaultException here, not a typed fault derived from it.
            Assert.Throws<FaultException>(() => navBox.NavTrackerCheckEnabled(out _));
        }

        [Fact]
        public void UnreachableNavBoxFailsToConnect()
        {
            // Port 0 lets the operating system pick a free port; stopping the listener leaves
            // nothing listening there, so the call below cannot connect.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using var client = SecurityInfo(port);
            // ThrowsAny also accepts subclasses of CommunicationException, such as
            // EndpointNotFoundException.
            Assert.ThrowsAny<CommunicationException>(() => client.GetServerInfo());
        }
    }
}
