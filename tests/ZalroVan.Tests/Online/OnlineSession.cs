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
        /// Points the program's setting NavtrackerBackEndApiBaseAddress at the stand-in, for the
        /// whole run: the transport reads it once, when anything (a test, the Logger) first makes
        /// it. The test host has no NavTracker.exe.config and its appSettings are read-only, so the
        /// value is set in memory.
        /// </summary>
        [ModuleInitializer]
        internal static void PointTheProgramAtTheStandIn()
        {
            var settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            settings["NavtrackerBackEndApiBaseAddress"] = new BackEndFixture().BaseAddress;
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
