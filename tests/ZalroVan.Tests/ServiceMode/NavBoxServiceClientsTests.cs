using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Xunit;
using ZalroVan.NavBoxSecurityInfoService;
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
        public NavBoxServiceClientsTests(NavBoxStandInFixture navBox)
        {
            navBox.Device.Reset();
        }

        private static ServerSecurityInfoServiceClient SecurityInfo(int port = 8007)
        {
            return new ServerSecurityInfoServiceClient(new BasicHttpBinding(), new EndpointAddress($"http://127.0.0.1:{port}/NavBoxServiceHosting/SecurityInfoService"));
        }

        [Fact]
        public void SecurityInfoGivesTheNavBoxClockKeyAndBusyState()
        {
            using var client = SecurityInfo();
            var info = client.GetServerInfo();

            Assert.InRange(info.DateTime, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            Cryptographer.RsaServiceProvider.FromXmlString(info.XmlKey);
            Assert.Equal(2048, Cryptographer.RsaServiceProvider.KeySize);
            Assert.False(client.CheckConnection());
        }

        [Fact]
        public void UnreachableNavBoxFailsToConnect()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using var client = SecurityInfo(port);
            Assert.ThrowsAny<CommunicationException>(() => client.GetServerInfo());
        }
    }
}
