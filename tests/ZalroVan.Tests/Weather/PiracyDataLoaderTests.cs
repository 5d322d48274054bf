using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZalroVan.BL;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.Weather
{
    /// <summary>
    /// The piracy overlay's data. Its filter by incident type and date range (PiracyMapLayer.Redraw)
    /// and the default three-month range (PiracyDataLoader.ApplyDataUpdate) read and write
    /// PiracyState, which this test host can't build, so the test stops at the database handed on.
    /// </summary>
    public class PiracyDataLoaderTests : IClassFixture<BackEndFixture>
    {
        /// <summary>
        /// The incidents file (bzip2 of a 32-bit length and the JSON database) is downloaded from
        /// the PiracyDataAddress setting, the back-end stand-in's file of the seed's incidents, and
        /// handed on with its incidents' types and their earliest and latest times, the filter's
        /// range.
        /// </summary>
        [Fact]
        public void IncidentsAreReadFromTheBz2FileWithTheirTypesAndTimeRange()
        {
            var loader = new CapturingLoader();
            // Started off the test's synchronization context, which the download's completion would post to.
            Task.Run(loader.UpdatePiracyData).Wait();
            Assert.True(loader.Loaded.Wait(TimeSpan.FromSeconds(20)));

            Assert.Equal(new[] { PiracyIncidentType.Theft, PiracyIncidentType.AttemptedBoarding, PiracyIncidentType.SuspiciousApproach, PiracyIncidentType.Kidnap },
                loader.Incidents.Select(i => i.TypeOfIncident));
            Assert.Equal("Singapore Strait", loader.Incidents[0].Area);
            Assert.Equal(new DateTime(2024, 12, 4, 2, 30, 0), loader.First.ToUniversalTime());
            Assert.Equal(new DateTime(2025, 3, 8, 21, 40, 0), loader.Last.ToUniversalTime());
        }

        private class CapturingLoader : PiracyDataLoader
        {
            public readonly ManualResetEventSlim Loaded = new ManualResetEventSlim();
            public PiracyIncident[] Incidents;
            public DateTime First;
            public DateTime Last;

            protected override void ApplyDataUpdate(PiracyIncidentDatabase database)
            {
                Incidents = database.Items.ToArray();
                database.FindExtremumTimes(out First, out Last);
                Loaded.Set();
            }
        }
    }
}
