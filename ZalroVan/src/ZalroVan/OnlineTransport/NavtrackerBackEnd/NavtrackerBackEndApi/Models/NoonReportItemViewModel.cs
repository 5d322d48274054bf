/*
 * Wraps one noon report and turns its named numeric values into strings, visibility flags and
 * brushes for display. ReportInfo holds the raw values, keyed by NoonReportParameterNamesEnum
 * member names, and every convenience property reads it through GetDoubleValue. Because of that, a
 * missing dictionary or a missing key never throws; it gives an empty string, a zero, Collapsed or
 * a transparent brush instead. The speed brushes also need the ranges passed to
 * SetSpeedRangeItems, which GetColorForSpeed walks in order. Every property is recomputed on each
 * read, and nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Media;
using ZalroVan.Auxiliary;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class NoonReportItemViewModel
    {
        /// <summary>
        /// Stores the caller's collection itself, so later edits to it change the colors the speed
        /// brushes return on their next read. Null or an empty collection makes every speed brush
        /// transparent.
        /// </summary>
        public void SetSpeedRangeItems(ObservableCollection<SpeedRangeItemViewModel> infos)
        {
            this.SpeedRangeItems = infos;
        }

        #region Convenience properties

        /// <summary>
        /// Null when ReportInfo is null or has no entry under this name, so callers must treat the
        /// position as optional.
        /// </summary>
        public double? Latitude
        {
            get { return GetDoubleValue(Enums.NoonReportParameterNamesEnum.Latitude.ToString()); }
        }

        public double? Longitude
        {
            get { return GetDoubleValue(Enums.NoonReportParameterNamesEnum.Longitude.ToString()); }
        }

        /// <summary>
        /// A missing heading reads as 0, which looks like a real value. HeadingVisibility is what
        /// tells whether a heading was actually reported.
        /// </summary>
        public double HeadingNotNull
        {
            get { return GetDoubleValue(Enums.NoonReportParameterNamesEnum.Heading.ToString()).GetValueOrDefault(); }
        }

        public System.Windows.Visibility HeadingVisibility
        {
            get
            {
                if (GetDoubleValue(Enums.NoonReportParameterNamesEnum.Heading.ToString()) == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public string DistanceString
        {
            get
            {
                var distance = GetDoubleValue(Enums.NoonReportParameterNamesEnum.Distance.ToString());
                if (distance == null)
                    return string.Empty;

                // Rounds to one decimal using the current culture's format, so 123.46 gives "123.5
                // nm". A missing distance gives an empty string, not a placeholder.
                return string.Format("{0:0.0} nm", distance.Value);
            }
        }

        public string MinSpeedString
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MinSpeed.ToString());
                if (speed == null)
                    return string.Empty;

                return string.Format("{0:0.0} kn", speed.Value);
            }
        }

        public Brush MinSpeedBrush
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MinSpeed.ToString());
                // The color comes from the shared speed ranges, so min, max, average and reported
                // speed are colored by the same scale. A new brush is built on every read. A
                // missing speed gives a transparent brush, and so do missing ranges.
                return new SolidColorBrush(speed != null? GetColorForSpeed(speed.Value) : Colors.Transparent);
            }
        }

        public string MaxSpeedString
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MaxSpeed.ToString());
                if (speed == null)
                    return string.Empty;

                return string.Format("{0:0.0} kn", speed.Value);
            }
        }

        public Brush MaxSpeedBrush
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MaxSpeed.ToString());
                return new SolidColorBrush(speed != null? GetColorForSpeed(speed.Value) : Colors.Transparent);
            }
        }

        public string AverageSpeedString
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.AverageSpeed.ToString());
                if (speed == null)
                    return string.Empty;

                return string.Format("{0:0.0} kn", speed.Value);
            }
        }

        public Brush AverageSpeedBrush
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.AverageSpeed.ToString());
                return new SolidColorBrush(speed != null? GetColorForSpeed(speed.Value) : Colors.Transparent);
            }
        }

        public string ReportedSpeedString
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.ReportedSpeed.ToString());
                if (speed == null)
                    return string.Empty;

                return string.Format("{0:0.0} kn", speed.Value);
            }
        }

        public Brush ReportedSpeedBrush
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.ReportedSpeed.ToString());
                return new SolidColorBrush(speed != null? GetColorForSpeed(speed.Value) : Colors.Transparent);
            }
        }

        /// <summary>
        /// Uses the same knot format as the vessel speeds but has no brush, so wind speed is never
        /// colored by the speed ranges.
        /// </summary>
        public string WindSpeedString
        {
            get
            {
                var speed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.WindSpeed.ToString());
                if (speed == null)
                    return string.Empty;

                return string.Format("{0:0.0} kn", speed.Value);
            }
        }

        /// <summary>
        /// Missing direction reads as 0, and WindDirectionVisibility tells whether the value is
        /// real.
        /// </summary>
        public double WindDirectionNotNull
        {
            get { return GetDoubleValue(Enums.NoonReportParameterNamesEnum.WindDirection.ToString()).GetValueOrDefault(); }
        }

        /// <summary>
        /// Visible only when both wind direction and wind speed exist, so the comma between them
        /// never shows beside a blank. For example, a speed without a direction hides the comma,
        /// but WindDirectionVisibility alone still decides on the direction.
        /// </summary>
        public System.Windows.Visibility WindDirectionCommaVisibility
        {
            get
            {
                var windDir = GetDoubleValue(Enums.NoonReportParameterNamesEnum.WindDirection.ToString());
                var windSpeed = GetDoubleValue(Enums.NoonReportParameterNamesEnum.WindSpeed.ToString());

                if (windDir == null || windSpeed == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public System.Windows.Visibility WindDirectionVisibility
        {
            get
            {
                if (GetDoubleValue(Enums.NoonReportParameterNamesEnum.WindDirection.ToString()) == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public string WavesHeightString
        {
            get
            {
                var height = GetDoubleValue(Enums.NoonReportParameterNamesEnum.WavesHeight.ToString());
                if (height == null)
                    return string.Empty;

                return string.Format("{0:0.0} m", height.Value);
            }
        }

        public double WavesDirectionNotNull
        {
            get { return GetDoubleValue(Enums.NoonReportParameterNamesEnum.WavesDirection.ToString()).GetValueOrDefault(); }
        }

        /// <summary>
        /// Same rule as the wind comma, applied to wave height and wave direction.
        /// </summary>
        public System.Windows.Visibility WavesDirectionCommaVisibility
        {
            get
            {
                var height = GetDoubleValue(Enums.NoonReportParameterNamesEnum.WavesHeight.ToString());
                var dir = GetDoubleValue(Enums.NoonReportParameterNamesEnum.WavesDirection.ToString());

                if (height == null || dir == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public System.Windows.Visibility WavesDirectionVisibility
        {
            get
            {
                if (GetDoubleValue(Enums.NoonReportParameterNamesEnum.WavesDirection.ToString()) == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public string SwellWavesHeightString
        {
            get
            {
                var height = GetDoubleValue(Enums.NoonReportParameterNamesEnum.SwellWavesHeight.ToString());
                if (height == null)
                    return string.Empty;

                return string.Format("{0:0.0} m", height.Value);
            }
        }

        public double SwellWavesDirectionNotNull
        {
            get { return GetDoubleValue(Enums.NoonReportParameterNamesEnum.SwellWavesDirection.ToString()).GetValueOrDefault(); }
        }

        /// <summary>
        /// Same rule again, for swell height and swell direction.
        /// </summary>
        public System.Windows.Visibility SwellWavesDirectionCommaVisibility
        {
            get
            {
                var height = GetDoubleValue(Enums.NoonReportParameterNamesEnum.SwellWavesHeight.ToString());
                var dir = GetDoubleValue(Enums.NoonReportParameterNamesEnum.SwellWavesDirection.ToString());

                if (height == null || dir == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public System.Windows.Visibility SwellWavesDirectionVisibility
        {
            get
            {
                if (GetDoubleValue(Enums.NoonReportParameterNamesEnum.SwellWavesDirection.ToString()) == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The engine figures are rounded to one decimal with no unit suffix, unlike the speeds,
        /// distance and heights.
        /// </summary>
        public string MeRpmString
        {
            get
            {
                var rpm = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MeRpm.ToString());
                if (rpm == null)
                    return string.Empty;

                return string.Format("{0:0.0}", rpm.Value);
            }
        }

        public string MeFoConsumptionString
        {
            get
            {
                var consumption = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MeFoConsumption.ToString());
                if (consumption == null)
                    return string.Empty;

                return string.Format("{0:0.0}", consumption.Value);
            }
        }

        public string MeLsfoConsumptionString
        {
            get
            {
                var consumption = GetDoubleValue(Enums.NoonReportParameterNamesEnum.MeLsfoConsumption.ToString());
                if (consumption == null)
                    return string.Empty;

                return string.Format("{0:0.0}", consumption.Value);
            }
        }

        public string AeFoConsumptionString
        {
            get
            {
                var consumption = GetDoubleValue(Enums.NoonReportParameterNamesEnum.AeFoConsumption.ToString());
                if (consumption == null)
                    return string.Empty;

                return string.Format("{0:0.0}", consumption.Value);
            }
        }

        public string HoursInOpenSeaPassageString
        {
            get
            {
                var hours = GetDoubleValue(Enums.NoonReportParameterNamesEnum.HoursInOpenSeaPassage.ToString());
                if (hours == null)
                    return string.Empty;

                // Uses the plain default format with no fixed decimals, so 24 gives "24 hours" and
                // 23.75 gives "23.75 hours".
                return string.Format("{0} hours", hours.Value);
            }
        }

        #endregion

        #region Helper properties

        /// <summary>
        /// The ordered ranges that GetColorForSpeed scans. It is set only through
        /// SetSpeedRangeItems and may be null.
        /// </summary>
        private ObservableCollection<SpeedRangeItemViewModel> SpeedRangeItems { get; set; }

        #endregion

        /// <summary>
        /// This single lookup sits behind every convenience property. The keys come from enum
        /// ToString, so the ReportInfo entries must carry exactly the enum member names. A null
        /// dictionary or a missing key returns null rather than throwing.
        /// </summary>
        private double? GetDoubleValue(string key)
        {
            if (this.ReportInfo == null || !this.ReportInfo.ContainsKey(key))
                return null;
            return this.ReportInfo[key];
        }

        /// <summary>
        /// Treats the ranges as sorted by ascending RangeStart and picks the last range whose start
        /// the speed has reached. The first range also covers every speed below the second range's
        /// start, and a single range covers all speeds. A null RangeColor passes the int default
        /// through IntToColor.
        /// </summary>
        private System.Windows.Media.Color GetColorForSpeed(double speed)
        {
            if (SpeedRangeItems == null || SpeedRangeItems.Count < 1)
                return System.Windows.Media.Colors.Transparent;

            for (int i = 1; i < SpeedRangeItems.Count; i++)
            {
                // For example, take starts of 0, 10 and 15 with a speed of 12. At i=1, 12 < 10
                // fails. At i=2, 12 < 15 holds, so index 1, the range starting at 10, gives the
                // color.
                if (speed < SpeedRangeItems[i].RangeStart)
                    return SpeedRangeItems[i - 1].RangeColor.GetValueOrDefault().IntToColor();
            }

            // Reached when the speed is at or above the last start, for example 20 with the starts
            // above, so the last range is open-ended upward.
            return SpeedRangeItems[SpeedRangeItems.Count -1].RangeColor.GetValueOrDefault().IntToColor();
        }

        /// <summary>
        /// Lets the JSON serializer create an empty instance and then fill Date, ReportInfo and
        /// AdditionalInfo through their setters.
        /// </summary>
        public NoonReportItemViewModel()
        {
        }

        /// <summary>
        /// All arguments are optional and stored exactly as passed. With ReportInfo left null,
        /// every value property comes out empty, zero, collapsed or transparent.
        /// </summary>
        public NoonReportItemViewModel(DateTime? date = default(DateTime?), IDictionary<string, double> reportInfo = null, IDictionary<int, object> additionalInfo = null)
        {
            Date = date;
            ReportInfo = reportInfo;
            AdditionalInfo = additionalInfo;
        }

        [JsonProperty(PropertyName = "date")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// The keys of this JSON object are the names GetDoubleValue looks up.
        /// </summary>
        [JsonProperty(PropertyName = "reportInfo")]
        public IDictionary<string, double> ReportInfo { get; set; }

        [JsonProperty(PropertyName = "additionalInfo")]
        public IDictionary<int, object> AdditionalInfo { get; set; }
    }
}
