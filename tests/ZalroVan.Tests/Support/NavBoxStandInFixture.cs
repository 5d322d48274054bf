using System;
using Microsoft.AspNetCore.Builder;
using NavBoxStandIn;
using Xunit;

namespace ZalroVan.Tests.Support
{
    /// <summary>
    /// Runs the NavBox stand-in (stubs/NavBox) in the test process on https://127.0.0.1:8010, where
    /// NavBoxRestApiTransport goes for a NavBoxInfo with HostName "127.0.0.1" (the program fixes the
    /// port). One instance fits on the port, so a test class that uses it is marked
    /// [Collection(NavBoxStandInFixture.Collection)] and takes the fixture in its constructor.
    /// </summary>
    public sealed class NavBoxStandInFixture : IDisposable
    {
        public const string Collection = "NavBox stand-in";

        private readonly WebApplication _app;

        public NavBoxStandInFixture()
        {
            Device = new NavBoxDevice();
            _app = NavBoxStandIn.Program.Create(new[] { "--Logging:LogLevel:Default=Warning" }, Device);
            _app.StartAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// The device's data: NavBoxToken for NavBoxInfo.Token, LogEntries, SyncRequests, Get(part),
        /// and Reset() to go back to the seed between tests.
        /// </summary>
        public NavBoxDevice Device { get; }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
        }
    }

    [CollectionDefinition(NavBoxStandInFixture.Collection)]
    public class NavBoxStandInCollection : ICollectionFixture<NavBoxStandInFixture>
    {
    }
}
