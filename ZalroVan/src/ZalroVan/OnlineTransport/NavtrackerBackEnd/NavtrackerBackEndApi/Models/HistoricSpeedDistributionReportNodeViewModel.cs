/*
 * Presents a vessel's historic speed report node for display. Raw fields come from JSON, and
 * derived values such as speed strings, color brushes, range headers and a statistics row are
 * computed on first read. The configured speed range items are turned into RangeItems once and
 * cached. Headers, statistics and both speed brushes are all derived from that cached array, and
 * the statistics row also reads RangesStatictics. None of these caches is reset when the raw
 * properties change later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using ZalroVan.Auxiliary;
using ZalroVan.BL.VesselsData;
using ZalroVan.UI.Converters;
using static ZalroVan.UI.Panels.VesselOperationalReportWindow;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Windows.Media;

    public class HistoricSpeedDistributionReportNodeViewModel : InfoNodeBaseViewModel
    {
        #region Properties

        private ISpeedRangeItem[] _rangeItems;

        private List<HistoricSpeedDistributionReportNodeViewModel> _castedSubNodes;

        private List<StatisticsElement> _statistics;

        private string[] _rangeHeaders;

        public List<HistoricSpeedDistributionReportNodeViewModel> CastedSubNodes
        {
            get => _castedSubNodes ?? (_castedSubNodes = this.GetCastedSubNodes<HistoricSpeedDistributionReportNodeViewModel>());
        }

        public string LatestUpdateString => (string)new DateTimeConverter().Convert(LastUpdateTime, null, null, null);
        /// <summary>
        /// A null LastSog or AverageSpeed formats as an empty string, giving just "kn"; otherwise
        /// the value rounds to a whole number, so 12.6 shows as "13kn".
        /// </summary>
        public string SpeedString => $"{LastSog:0.}kn";
        public string AvgSpeedString => $"{AverageSpeed:0.}kn";

        public Brush LastSpeedBrush
        {
            get
            {
                return GetSpeedColor(LastSog);
            }
        }

        public Brush AvgSpeedBrush
        {
            get
            {
                return GetSpeedColor(AverageSpeed);
            }
        }

        public string[] RangeHeaders
        {
            get
            {
                if (_rangeHeaders == null)
                {
                    PrepareRangeHeaders();
                }

                return _rangeHeaders;
            }
        }

        public List<StatisticsElement> Statistics
        {
            get
            {
                if (_statistics == null)
                {
                    PrepareStatistics();
                }

                return _statistics;
            }
        }

        /// <summary>
        /// Built from SpeedRangeItems on first read; a null result is not stored, so it is rebuilt
        /// on every access until it yields an array.
        /// </summary>
        private ISpeedRangeItem[] RangeItems
        {
            get
            {
                if (_rangeItems == null)
                {
                    var speedInfo = new SpeedRangeInfoModel(new SpeedRangeInfoViewModel(default(int?), default(bool?), SpeedRangeItems));
                    _rangeItems = speedInfo.RangeItems;
                }

                return _rangeItems;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Pairs each range start with the next one in array order, and the last start is
        /// open-ended: starts 0, 5 and 10 give "0.0 - 5.0 kn", "5.0 - 10.0 kn" and "&gt; 10.0 kn".
        /// With no range items the headers stay null, and RangeHeaders retries on its next read.
        /// </summary>
        private void PrepareRangeHeaders()
        {
            if (RangeItems == null)
            {
                return;
            }

            _rangeHeaders = new string[RangeItems.Length];
            for (int i = 0; i < RangeItems.Length; i++)
            {
                _rangeHeaders[i] = i < RangeItems.Length - 1
                                       ? $"{RangeItems[i].RangeStart:0.0} - {RangeItems[i + 1].RangeStart:0.0} kn"
                                       : $"> {RangeItems[i].RangeStart:0.0} kn";
            }
        }

        /// <summary>
        /// Builds one StatisticsElement whose RangeText has one entry per statistic and whose
        /// RangeBrush has one entry per range item; the two arrays are sized independently. Leaves
        /// the cache null when RangesStatictics is null.
        /// </summary>
        private void PrepareStatistics()
        {
            if (RangesStatictics == null)
            {
                return;
            }

            var percentages = new string[RangesStatictics.Count];
            for (int i = 0; i < RangesStatictics.Count; i++)
            {
                percentages[i] = $"{RangesStatictics[i].TimePercentage:0.0}% / {RangesStatictics[i].DistanceNm:0.0}nm";
            }

            // Missing distances count as zero, and the total is rounded to whole miles: 12.3, null
            // and 7.8 sum to 20.1 and show as "20nm".
            double totalDistance = RangesStatictics.Sum(speedRangeStatistics => speedRangeStatistics.DistanceNm ?? 0);
            var totalDistanceString = $"{totalDistance:0.}nm";
            // Stays an empty array when no range items exist, so the element never carries a null
            // brush array.
            Brush[] brushes = {};
            if (RangeItems != null)
            {
                brushes = new Brush[RangeItems.Length];
                for (int i = 0; i < RangeItems.Length; i++)
                {
                    brushes[i] = new SolidColorBrush(ColorTools.IntToColor(RangeItems[i].RangeColor));
                }
            }

            _statistics = new List<StatisticsElement>
                              {
                                  new StatisticsElement
                                      {
                                          RangeBrush = brushes,
                                          RangeText = percentages,
                                          TotalDistanceString = totalDistanceString
                                      }
                              };
        }

        /// <summary>
        /// Picks the color of the range the speed falls in: the loop finds the first start above
        /// the speed and takes the previous item's color. With starts 0, 5 and 10, a speed of 7
        /// first fails against 5 and then is below 10, so item 1's color is used; a speed of 3 gets
        /// item 0's color.
        /// </summary>
        private SolidColorBrush GetSpeedColor(double? speed)
        {
            // Without range items no color can be chosen, so a transparent brush is returned.
            if (RangeItems == null || RangeItems.Length == 0)
            {
                return new SolidColorBrush(Colors.Transparent);
            }

            var color = Colors.Transparent;
            for (int i = 1; i < RangeItems.Length; i++)
            {
                var rangeStart = RangeItems[i].RangeStart;
                if (speed < rangeStart)
                {
                    color = ColorTools.IntToColor(RangeItems[i - 1].RangeColor);
                    break;
                }
            }

            // No start was above the speed. This covers speeds at or past the last start, a single
            // range item (the loop never runs) and a null speed, since a lifted comparison with
            // null is false. All of these use the last item's color.
            if (Colors.Transparent == color)
            {
                // last element 
                color = ColorTools.IntToColor(RangeItems[RangeItems.Length - 1].RangeColor);
            }

            return new SolidColorBrush(color);
        }

        #endregion

        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoricSpeedDistributionReportNodeViewModel" /> class.
        /// </summary>
        public HistoricSpeedDistributionReportNodeViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoricSpeedDistributionReportNodeViewModel" /> class.
        /// </summary>
        public HistoricSpeedDistributionReportNodeViewModel(int? type = default(int?), string name = default(string), IList<object> subNodes = default(IList<object>), DateTime? lastUpdateTime = default(DateTime?), IList<SpeedRangeItemViewModel> speedRangeItems = default(IList<SpeedRangeItemViewModel>), IList<SpeedRangeStatisticsViewModel> rangesStatictics = default(IList<SpeedRangeStatisticsViewModel>), double? lastCog = default(double?), double? lastSog = default(double?), double? averageSpeed = default(double?))
            : base(type, name, subNodes)
        {
            LastUpdateTime = lastUpdateTime;
            SpeedRangeItems = speedRangeItems;
            RangesStatictics = rangesStatictics;
            LastCog = lastCog;
            LastSog = lastSog;
            AverageSpeed = averageSpeed;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the lastUpdateTime.
        /// </summary>
        /// <value> The lastUpdateTime. </value>
        [JsonProperty(PropertyName = "lastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        /// Gets or sets the speedRangeItems.
        /// </summary>
        /// <value> The speedRangeItems. </value>
        [JsonProperty(PropertyName = "speedRangeItems")]
        public IList<SpeedRangeItemViewModel> SpeedRangeItems { get; set; }

        /// <summary>
        /// Gets or sets the rangesStatictics.
        /// </summary>
        /// <value> The rangesStatictics. </value>
        [JsonProperty(PropertyName = "rangesStatictics")]
        public IList<SpeedRangeStatisticsViewModel> RangesStatictics { get; set; }

        /// <summary>
        /// Gets or sets the lastCog.
        /// </summary>
        /// <value> The lastCog. </value>
        [JsonProperty(PropertyName = "lastCog")]
        public double? LastCog { get; set; }

        /// <summary>
        /// Gets or sets the lastSog.
        /// </summary>
        /// <value> The lastSog. </value>
        [JsonProperty(PropertyName = "lastSog")]
        public double? LastSog { get; set; }

        /// <summary>
        /// Gets or sets the averageSpeed.
        /// </summary>
        /// <value> The averageSpeed. </value>
        [JsonProperty(PropertyName = "averageSpeed")]
        public double? AverageSpeed { get; set; }

        #endregion
    }
}
