using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ionic.BZip2;
using Xunit;
using ZalroVan.BL;

namespace ZalroVan.Tests.Weather
{
    /// <summary>
    /// The piracy overlay's data. Its filter by incident type and date range (PiracyMapLayer.Redraw)
    /// and the default three-month range (PiracyDataLoader.ApplyDataUpdate) read and write
    /// PiracyState, which this test host can't build, so the test stops at the database handed on.
    /// </summary>
    public class PiracyDataLoaderTests
    {
        /// <summary>
        /// The incidents file (bzip2 of a 32-bit length and the JSON database) is downloaded from
        /// the PiracyDataAddress setting, here a file, and handed on with its incidents' types
        /// (by name or number) and their earliest and latest times, the filter's range.
        /// </summary>
        [Fact]
        public void IncidentsAreReadFromTheBz2FileWithTheirTypesAndTimeRange()
        {
            var json = Encoding.UTF8.GetBytes("{\"PublishedOn\":\"2024-06-30T00:00:00Z\",\"ReportFileSize\":1234,\"Items\":[" +
                "{\"IncidentNumber\":\"002-24\",\"Timestamp\":\"2024-06-20T22:30:00Z\",\"TypeOfIncident\":\"Theft\",\"Latitude\":1.2,\"Longitude\":103.8,\"Narrative\":\"Stores stolen\"}," +
                "{\"IncidentNumber\":\"003-24\",\"Timestamp\":\"2024-03-02T10:00:00Z\",\"TypeOfIncident\":\"Hijack\",\"Latitude\":3.1,\"Longitude\":50.2,\"Narrative\":\"Boarded\"}," +
                "{\"IncidentNumber\":\"001-24\",\"Timestamp\":\"2024-01-10T04:00:00Z\",\"TypeOfIncident\":8,\"Latitude\":12.5,\"Longitude\":45.1,\"Narrative\":\"Crew taken\"}]}");
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bz2");
            using (var file = File.Create(path))
            using (var bz2 = new BZip2OutputStream(file))
            {
                bz2.Write(BitConverter.GetBytes(json.Length), 0, 4);
                bz2.Write(json, 0, json.Length);
            }
            WeatherPackageEstimatorTests.SetAppSetting("PiracyDataAddress", new Uri(path).AbsoluteUri);

            var loader = new CapturingLoader();
            // Started off the test's synchronization context, which the download's completion would post to.
            Task.Run(loader.UpdatePiracyData).Wait();
            Assert.True(loader.Loaded.Wait(TimeSpan.FromSeconds(20)));
            File.Delete(path);

            Assert.Equal(new[] { PiracyIncidentType.Theft, PiracyIncidentType.Hijack, PiracyIncidentType.Kidnap }, loader.Incidents.Select(i => i.TypeOfIncident));
            Assert.Equal(new DateTime(2024, 1, 10, 4, 0, 0), loader.First.ToUniversalTime());
            Assert.Equal(new DateTime(2024, 6, 20, 22, 30, 0), loader.Last.ToUniversalTime());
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
