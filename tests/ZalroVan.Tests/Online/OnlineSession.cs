using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;
using ZalroVan.OnlineTransport;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.Online
{
    /// <summary>
    /// The tests of the program's online mode share its one transport (OnlineTransportManager), so
    /// they run one after another against the one back-end stand-in.
    /// </summary>
    [CollectionDefinition(Name)]
    public class OnlineCollection : ICollectionFixture<BackEndFixture>
    {
        public const string Name = "Online transport";
    }

    internal static class OnlineSession
    {
        public const string AdminName = "admin@navtracker.test";
        public const string AdminPassword = "admin-pass";
        private static bool _signedIn;

        /// <summary>
        /// Points the program's setting NavtrackerBackEndApiBaseAddress, and those of the files that
        /// outside servers publish (which the stand-in serves under portaldata/, as App.config
        /// names them), at the stand-in, for the whole run: the transport and the loaders read them
        /// once, when anything (a test, the Logger) first makes them. The test host has no
        /// NavTracker.exe.config and its appSettings are read-only, so the values are set in memory.
        /// </summary>
        [ModuleInitializer]
        internal static void PointTheProgramAtTheStandIn()
        {
            var settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            var address = new BackEndFixture().BaseAddress;
            settings["NavtrackerBackEndApiBaseAddress"] = address;
            settings["ProductCatalogBaseAddress"] = address + "portaldata/";
            settings["NewsAddress"] = address + "portaldata/navtrackernews.txt";
            settings["UserManualAddress"] = address + "portaldata/NavTrackerUserManual.pdf";
            settings["PiracyDataAddress"] = address + "portaldata/PiracyIncidents.bz2";
            settings["WeatherEstimationTableAddress"] = address + "portaldata/WeatherEstimationTable.bzip2";
        }

        /// <summary>
        /// The program's transport, signed in as the admin of the seed data.
        /// </summary>
        public static IOnlineTransport SignedIn()
        {
            var transport = OnlineTransportManager.Instance.CurrentTransport;
            if (!_signedIn)
            {
                Assert.Equal(OnlineTransportInitializationResultEnum.Success, transport.Initialize(AdminName, AdminPassword).Status);
                _signedIn = true;
            }
            return transport;
        }

        /// <summary>
        /// Runs <paramref name="action"/> as another user, impersonated as UserImpersonatingModel
        /// does, then signs the admin in again as after the log-out.
        /// </summary>
        public static void AsUser(int userId, Action<IOnlineTransport> action)
        {
            var transport = SignedIn();
            try
            {
                Assert.Equal(OnlineTransportInitializationResultEnum.Success, transport.Impersonate(userId).Status);
                action(transport);
            }
            finally
            {
                transport.Uninitialize();
                Assert.Equal(OnlineTransportInitializationResultEnum.Success, transport.Initialize(AdminName, AdminPassword).Status);
            }
        }
    }
}
