using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalroVan.BL;
using ZalroVan.BL.VesselsData;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.Reports
{
    /// <summary>
    /// The vessel and fleet reports, speed ranges and track gap inspection, through the program's
    /// transport and models against the back-end stand-in.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class ReportsJobTests
    {
        private const int Aurora = 101;
        private const int Borealis = 102;
        private const int Crest = 103;
        private const int Northwind = 2;
        private readonly IOnlineTransport _transport;
        private readonly BackEndFixture _backEnd;

        public ReportsJobTests(BackEndFixture backEnd)
        {
            _transport = OnlineSession.SignedIn();
            _backEnd = backEnd;
        }

        /// <summary>
        /// An operation sent through the program's API client, its body and answer as JSON: the
        /// noon and fleet report models hold WPF members (brushes, margins) that the test host
        /// can't load, so the body is what the model gives and the answer is read as it comes.
        /// </summary>
        private JObject Call(string operation, object body, params (string Name, object Value)[] query)
        {
            using (var client = new NavTrackerApiClient(new Uri(_backEnd.BaseAddress), new TokenCredentials(new TokenProvider(OnlineSession.AdminName, OnlineSession.AdminPassword, out _))))
            {
                var send = typeof(NavTrackerApiClient).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == "SendAsync" && m.IsGenericMethod == (body == null));
                var sent = (Task)(body == null ? send.MakeGenericMethod(typeof(JObject)) : send).Invoke(client, new object[] { operation, body != null, body, null, CancellationToken.None, query });
                sent.Wait();
                return (sent as Task<HttpOperationResponse<JObject>>)?.Result.Body;
            }
        }

        /// <summary>
        /// The statistics come one container per month, as the report window labels its rows
        /// ("MMM yyyy"); each month's have one entry per speed range, whose time shares add up to
        /// the whole month; the report's ranges are those of the vessel, in order.
        /// </summary>
        [Fact]
        public void OperationalReportDistributesSpeedOverTheRanges()
        {
            var to = DateTime.UtcNow;
            var report = _transport.GetHistoricSpeedDistributionReportData(Aurora, to.AddMonths(-2), to);

            Assert.Equal(new[] { to.AddMonths(-2), to.AddMonths(-1), to }.Select(d => d.ToString("MMM yyyy")),
                report.SpeedRangeStatisticsContainers.Select(c => c.StatisticsPeriodStart.Value.ToString("MMM yyyy")));
            var ranges = new SpeedRangeInfoModel(new SpeedRangeInfoViewModel(null, null, report.SpeedRangeItems)).RangeItems;
            Assert.Equal(new[] { 0d, 10, 13 }, ranges.Select(r => r.RangeStart));
            Assert.NotEmpty(report.SpeedRangeStatisticsContainers);
            foreach (var day in report.SpeedRangeStatisticsContainers.Where(c => c.RangesStatictics.Any(s => s.DistanceNm > 0)))
            {
                Assert.Equal(ranges.Length, day.RangesStatictics.Count);
                Assert.Equal(100, day.RangesStatictics.Sum(s => s.TimePercentage.Value), 0);
            }
            Assert.NotEmpty(report.ReportData);
        }

        /// <summary>
        /// The ranges come back in the order of their starts however they are sent, and a range
        /// that does not start above the one before it is refused.
        /// </summary>
        [Fact]
        public void SpeedRangesSavedAndReadBackSortedAndBounded()
        {
            var saved = _transport.GetSpeedRangeInfoByVessel(Borealis);
            try
            {
                var items = new[] { new SpeedRangeItemViewModel(0, 0xFFFF0000), new SpeedRangeItemViewModel(8.5, 0xFFFFFF00), new SpeedRangeItemViewModel(15, 0xFF00FF00) };
                Assert.True(_transport.SetSpeedRangeInfoForVessel(new SpeedRangeInfoViewModel(Borealis, true, items)));

                var read = new SpeedRangeInfoModel(_transport.GetSpeedRangeInfoByVessel(Borealis));
                Assert.True(read.IsActive);
                Assert.Equal(new[] { 0d, 8.5, 15 }, read.RangeItems.Select(i => i.RangeStart));
                Assert.Equal(0xFFFFFF00u, read.RangeItems[1].RangeColor);

                var unordered = new SpeedRangeInfoModel(new SpeedRangeInfoViewModel(Borealis, true, items.Reverse().ToList()));
                Assert.Equal(new[] { 0d, 8.5, 15 }, unordered.RangeItems.Select(i => i.RangeStart));

                var overlapping = new[] { new SpeedRangeItemViewModel(0, 0xFFFF0000), new SpeedRangeItemViewModel(9, 0xFFFFFF00), new SpeedRangeItemViewModel(9, 0xFF00FF00) };
                Assert.False(_transport.SetSpeedRangeInfoForVessel(new SpeedRangeInfoViewModel(Borealis, true, overlapping)));
            }
            finally
            {
                _transport.SetSpeedRangeInfoForVessel(saved);
            }
        }

        /// <summary>
        /// As the inspection does it: the vessel's track around its too long leg becomes an
        /// EditableTrack, whose dummy points split the leg into valid ones; committed as
        /// VesselTrackLongGapInspectionModel.CommitChanges sends them, the leg is filled.
        /// </summary>
        [Fact]
        public void LongGapInspectionFillsTheTooLongLegWithDummyPoints()
        {
            var info = _transport.GetTooLongLegsInfo();
            var vessel = info.TooLongTrackLegInfoViewModels.Single(v => v.VesselId == Crest);
            var legs = vessel.TrackLegs;
            var track = _transport.GetVesselTrack(Crest, legs.Min(l => l.StartTimestamp.Value).AddHours(-36), legs.Max(l => l.EndTimestamp.Value).AddHours(36));

            var editableTrack = new EditableTrack(vessel.VesselName, track.ToArray(), legs, info.MaxGapTimeSpan);

            Assert.False(editableTrack.IsHasInvalidLegs);
            var dummies = editableTrack.TrackPoints.Where(p => p.IsCurrentPointEditable).ToList();
            Assert.NotEmpty(dummies);
            var points = legs.Select(leg => new TrackLegInfoWithDummyPointsViewModel(leg.StartTimestamp, leg.EndTimestamp,
                dummies.Where(p => leg.StartTimestamp <= p.TimeStamp && p.TimeStamp <= leg.EndTimestamp)
                    .Select(p => new TrackPoint { Course = p.Course, Latitude = p.Latitude, Longitude = p.Longitude, TimeStamp = p.TimeStamp }).ToList())).ToArray();
            Assert.True(_transport.AddVesselTrackDummyPoints(Crest, points, out _));

            Assert.DoesNotContain(_transport.GetTooLongLegsInfo().TooLongTrackLegInfoViewModels, v => v.VesselId == Crest);
        }

        /// <summary>
        /// A vessel lying still over its too long leg: the dummy points share its position, so the
        /// leg's time is split evenly among them (on the prime meridian they share it exactly).
        /// </summary>
        [Fact]
        public void LongGapInspectionOfAVesselLyingStillSplitsTheLegEvenly()
        {
            var start = new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc);
            var track = new[] { new TrackPoint(51.5, 0, 0, 0, start), new TrackPoint(51.5, 0, 0, 0, start.AddHours(10)) };

            var editableTrack = new EditableTrack("Still", track, new[] { new TrackLegInfoViewModel(start, start.AddHours(10)) }, TimeSpan.FromHours(2));

            Assert.False(editableTrack.IsHasInvalidLegs);
            Assert.Equal(start.AddMinutes(100), editableTrack.TrackPoints[1].TimeStamp);
        }

        /// <summary>
        /// A noon report sent again for its day, as the program does after "rewrite?" Yes, replaces
        /// that day's report; of the extra fields only those given a value are kept (the program
        /// sends an empty one as null, which the report window could not show).
        /// </summary>
        [Fact]
        public void NoonReportSentAgainReplacesTheDayKeepingTheFieldsGivenAValue()
        {
            var day = DateTime.UtcNow.Date.AddDays(-5);
            Dictionary<string, object> NoonReport(double meRpm, Dictionary<int, object> additionalInfo) => new Dictionary<string, object>
            {
                ["date"] = day, ["reportInfo"] = new Dictionary<string, double> { ["Latitude"] = 50.5, ["Longitude"] = -1, ["MeRpm"] = meRpm }, ["additionalInfo"] = additionalInfo,
            };
            Call("SendNoonReport", NoonReport(80, new Dictionary<int, object> { { 1, 1200d }, { 2, null } }), ("vesselId", Borealis));

            Call("SendNoonReport", NoonReport(95, new Dictionary<int, object> { { 1, null }, { 2, "Rewritten" } }), ("vesselId", Borealis));

            var report = Assert.Single(Call("GetVesselNoonReport", null, ("vesselId", Borealis), ("from", day), ("to", day.AddHours(23)), ("coordinatesFormat", "Dms"))["reportItems"]);
            Assert.Equal(95, (double)report["reportInfo"]["MeRpm"]);
            Assert.Equal("{\"2\":\"Rewritten\"}", report["additionalInfo"].ToString(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// The NavBox update size is in bytes, as the program reads and sends it: the seed's limit
        /// reads as whole megabytes, and an update under a 3 MB limit is no larger than 3 MB.
        /// </summary>
        [Fact]
        public void NavBoxUpdateMaxSizeIsInBytes()
        {
            var info = _transport.GetVesselNavSyncNavBoxInfo(Aurora, DateTime.UtcNow.AddDays(-30), DateTime.UtcNow).NavSyncInfo;
            info.SetDefaultNavBoxUpdateMaxSize();
            Assert.Equal(50, info.NavBoxUpdateMaxSize);
            try
            {
                Assert.True(_transport.SetVesselDataUpdateMaxSize(Aurora, 3 * 1024 * 1024));
                Assert.Equal("Succeeded", _transport.UpdateDataOnVesselNavBox(Aurora).Status);

                var update = _transport.GetVesselNavSyncNavBoxInfo(Aurora, DateTime.UtcNow.AddDays(-30), DateTime.UtcNow.AddMinutes(1)).NavSyncInfo.NavSyncs.Last();
                Assert.InRange(update.FileSize.Value, 1, 3 * 1024);
            }
            finally
            {
                _transport.SetVesselDataUpdateMaxSize(Aurora, info.DataUpdateMaxSize.Value);
            }
        }

        /// <summary>
        /// The fleet tree's root, "My Fleet" (customer id 0), offers the customers' reports: they
        /// cover the user's whole fleet.
        /// </summary>
        [Fact]
        public void FleetReportsOfTheRootCoverTheWholeFleet()
        {
            var root = Assert.Single(Call("GetFleetUpdateStatusReport", null, ("customerId", 0))["nodes"]);
            Assert.Equal(new[] { "Baltic Coasters", "Northwind Shipping" }, root["subNodes"].Select(n => (string)n["name"]).OrderBy(n => n));

            using (var archive = new ZipArchive(new MemoryStream(_transport.GetFleetStatusReport(0))))
            {
                var text = string.Concat(archive.Entries.Where(e => e.FullName.StartsWith("xl/")).Select(e => new StreamReader(e.Open()).ReadToEnd()));
                Assert.Contains("Northwind Crest", text);
                Assert.Contains("Baltic Star", text);
            }
        }

        /// <summary>
        /// The vessel status report of a customer is a spreadsheet of its vessels and those of the
        /// customers under it, and of no others.
        /// </summary>
        [Fact]
        public void VesselStatusReportCoversTheCustomersFleet()
        {
            var data = _transport.GetFleetStatusReport(Northwind);

            using (var archive = new ZipArchive(new MemoryStream(data)))
            {
                var text = string.Concat(archive.Entries.Where(e => e.FullName.StartsWith("xl/")).Select(e => new StreamReader(e.Open()).ReadToEnd()));
                Assert.Contains("Northwind Aurora", text);
                Assert.Contains("Northwind Crest", text);
                Assert.DoesNotContain("Baltic Star", text);
            }
        }
    }
}
