using System;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using NavTrackerBackEnd;

namespace ZalroVan.Tests.Support
{
    /// <summary>
    /// The back-end stand-in (stubs/NavTrackerBackEnd), started in-process on a free loopback port
    /// once per test run and shared by every test that takes this fixture (IClassFixture or
    /// ICollectionFixture). One server serves the whole run because the program's transport reads
    /// its base address once. Tests share its data: a test that saves something should use its own
    /// names or ids, or undo its change.
    /// </summary>
    public sealed class BackEndFixture
    {
        private static readonly Lazy<WebApplication> Server = new Lazy<WebApplication>(Start, LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>The base address with its trailing slash, e.g. http://127.0.0.1:41234/, as the
        /// program's NavtrackerBackEndApiBaseAddress setting takes it.</summary>
        public string BaseAddress { get; } = Server.Value.Urls.Single().TrimEnd('/') + "/";

        /// <summary>The stand-in's data, for checks that the API does not show (mails sent, the client log).</summary>
        public Store Store => Server.Value.Services.GetRequiredService<Store>();

        private static WebApplication Start()
        {
            var app = BackEnd.Build("--urls", "http://127.0.0.1:0");
            app.StartAsync().GetAwaiter().GetResult();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => app.StopAsync().GetAwaiter().GetResult();
            return app;
        }
    }
}
