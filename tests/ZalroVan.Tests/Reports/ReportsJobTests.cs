using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;
using ZalroVan.BL;
using ZalroVan.BL.VesselsData;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;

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

        public ReportsJobTests()
        {
            _transport = OnlineSession.SignedIn();
        }

        /// <summary>
        /// Each day's statistics have one entry per speed range, whose time shares add up to the
        /// whole day; the report's ranges are those of the vessel, in order.
        /// </summary>
        [Fact]
        public void OperationalReportDistributesSpeedOverTheRanges()
        {
            var to = DateTime.UtcNow;
            var report = _transport.GetHistoricSpeedDistributionReportData(Aurora, to.AddDays(-3), to);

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
