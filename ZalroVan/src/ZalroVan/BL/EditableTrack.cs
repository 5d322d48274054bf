/*
 * Builds an editable copy of a vessel track from server track points and per-leg info, then keeps
 * derived values consistent as the user edits. The constructor converts the points, flags which
 * ones fall inside or start an editable leg, splits over-long flagged legs with evenly spaced
 * filler points, and runs one full recalculation. After that, every ListChanged event from
 * TrackPoints reruns UpdateEditableWaypoints. That method smooths courses, re-times each editable
 * run by distance, re-flags long legs and rolls the result up into the leg infos and
 * IsHasInvalidLegs. The IsInternalChanges flag stops the method's own edits from starting it
 * again.
 */
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZalroVan.BL
{
    internal class EditableTrack : INotifyPropertyChanged
    {
        #region properties

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public string VesselName { get; private set; }
        /// <summary>
        /// Set while UpdateEditableWaypoints writes to points, so the ListChanged events those
        /// writes raise return early instead of starting the method again.
        /// </summary>
        private bool IsInternalChanges { get; set; }
        /// <summary>
        /// A leg whose time span is greater than this is marked invalid, and it also sets the
        /// spacing of inserted filler points.
        /// </summary>
        private TimeSpan MaxValidLegTimeSpan { get; set; }
        /// <summary>
        /// The same list object passed to the constructor, not a copy; its items get
        /// IsHasInvalidLegs written on every recalculation.
        /// </summary>
        public IList<TrackLegInfoViewModel> LegInfos { get; private set; }

        public BindingList<EditableTrackPoint> TrackPoints { get; private set; }

        /// <summary>
        /// Builds text such as 1 day, 2 hours, 5 seconds, leaving out zero parts and using the
        /// singular for a value of 1.
        /// </summary>
        public string MaxLegTimeSpanString
        {
            get
            {
                var timeSpan = MaxValidLegTimeSpan;
                string result = $"{(timeSpan.Duration().Days > 0 ? $"{timeSpan.Days:0} day{(timeSpan.Days == 1 ? string.Empty : "s")}, " : string.Empty)}" +
                                $"{(timeSpan.Duration().Hours > 0 ? $"{timeSpan.Hours:0} hour{(timeSpan.Hours == 1 ? string.Empty : "s")}, " : string.Empty)}" +
                                $"{(timeSpan.Duration().Minutes > 0 ? $"{timeSpan.Minutes:0} minute{(timeSpan.Minutes == 1 ? string.Empty : "s")}, " : string.Empty)}" +
                                $"{(timeSpan.Duration().Seconds > 0 ? $"{timeSpan.Seconds:0} second{(timeSpan.Seconds == 1 ? string.Empty : "s")}" : string.Empty)}";

                // Only the seconds part has no trailing separator, so when seconds is zero the
                // last ", " is trimmed; for example, 1:30:00 becomes 1 hour, 30 minutes.
                if (result.EndsWith(", "))
                {
                    result = result.Substring(0, result.Length - 2);
                }

                // A zero span leaves every part empty, so the text falls back to 0 seconds.
                if (string.IsNullOrEmpty(result))
                {
                    result = "0 seconds";
                }

                return result;
            }
        }

        private bool _isHasInvalidLegs;

        /// <summary>
        /// True when any leg info has an invalid leg; PropertyChanged is raised only on a real
        /// change.
        /// </summary>
        public bool IsHasInvalidLegs
        {
            get { return _isHasInvalidLegs; }
            set
            {
                if (_isHasInvalidLegs != value)
                {
                    _isHasInvalidLegs = value;
                    RaisePropertyChanged();
                }
            }
        }
        #endregion properties

        /// <summary>
        /// Missing nullable values on the input points become their defaults. A point is editable
        /// when its timestamp lies strictly inside some leg's start and end. A point whose
        /// timestamp equals a leg start gets both IsNextLegEditable and IsNextLegInvalid.
        /// </summary>
        public EditableTrack(string vesselName, TrackPoint[] point, IList<TrackLegInfoViewModel> trackLegInfoViewModels, TimeSpan maxValidLegTimeSpan)
        {
            this.VesselName = vesselName;
            this.MaxValidLegTimeSpan = maxValidLegTimeSpan;

            this.LegInfos = trackLegInfoViewModels;
            this.TrackPoints = new BindingList<EditableTrackPoint>();

            foreach (TrackPoint trackPoint in point)
            {
                TrackPoints.Add(new EditableTrackPoint
                {
                    Latitude = trackPoint.Latitude.GetValueOrDefault(),
                    Longitude = trackPoint.Longitude.GetValueOrDefault(),
                    Course = trackPoint.Course.GetValueOrDefault(),
                    TimeStamp = trackPoint.TimeStamp.GetValueOrDefault(),
                    IsCurrentPointEditable = trackLegInfoViewModels.Any(i => i.StartTimestamp.GetValueOrDefault() < trackPoint.TimeStamp.GetValueOrDefault() && trackPoint.TimeStamp.GetValueOrDefault() < i.EndTimestamp.GetValueOrDefault()),
                    IsNextLegEditable = trackLegInfoViewModels.Any(i => i.StartTimestamp.GetValueOrDefault() == trackPoint.TimeStamp.GetValueOrDefault()),
                    IsNextLegInvalid = trackLegInfoViewModels.Any(i => i.StartTimestamp.GetValueOrDefault() == trackPoint.TimeStamp.GetValueOrDefault()),
                });
            }

            // Runs before the ListChanged handler is attached, so these inserts do not trigger
            // recalculation; the following call then gives the new points timestamps and courses.
            InsertIntermediatePointsIntoInvalidLeg(TrackPoints, MaxValidLegTimeSpan);
            UpdateEditableWaypoints();

            TrackPoints.ListChanged += (sender, args) => { UpdateEditableWaypoints(); };
        }

        #region private services

        /// <summary>
        /// Recalculates derived point and leg state from the current TrackPoints.
        /// </summary>
        private void UpdateEditableWaypoints()
        {
            if (IsInternalChanges)
            {
                return;
            }

            // correct points course
            for (int i = 1; i < TrackPoints.Count - 1; i++)
            {
                var currentTrackPoint = TrackPoints[i];
                if (currentTrackPoint.IsCurrentPointEditable)
                {
                    var previousTrackPoint = TrackPoints[i - 1];
                    var nextTrackPoint = TrackPoints[i + 1];

                    double course1 = GeoTools.MapLongitudeTo0_360(GeoTools.GetRhumbBearing(previousTrackPoint.Position, currentTrackPoint.Position));
                    double course2 = GeoTools.MapLongitudeTo0_360(GeoTools.GetRhumbBearing(currentTrackPoint.Position, nextTrackPoint.Position));
                    // Averages the bearings into and out of the point and adds 180 when they
                    // differ by more than 180. For example, 350 and 10 average to 180, plus 180
                    // gives 360, which then goes through MapLongitudeTo0_360.
                    double course = GeoTools.MapLongitudeTo0_360((course1 + course2) / 2 + ((course1 > course2 && course1 - course2 > 180) || (course2 > course1 && course2 - course1 > 180) ? 180 : 0));

                    IsInternalChanges = true;
                    currentTrackPoint.Course = course;
                    IsInternalChanges = false;
                }
            }

            // Stays set for the rest of the method, because curve processing and flag updates also
            // raise ListChanged.
            IsInternalChanges = true;

            // find curves
            {
                // A curve starts at a fixed point whose next leg is editable, gathers the
                // following editable points and ends at the next fixed point. Two fixed points
                // with an editable leg between them form a two-point curve, and only that leg's
                // validity is rechecked.
                var currentCurve = new List<EditableTrackPoint>();
                for (int i = 0; i < TrackPoints.Count - 1; i++)
                {
                    var currentTrackPoint = TrackPoints[i];
                    var nextTrackPoint = TrackPoints[i + 1];

                    if (!currentTrackPoint.IsCurrentPointEditable && currentTrackPoint.IsNextLegEditable)
                    {
                        currentCurve.Add(currentTrackPoint);
                        currentCurve.Add(nextTrackPoint);

                        if (!nextTrackPoint.IsCurrentPointEditable)
                        {
                            ProcessEditableCurve(currentCurve, MaxValidLegTimeSpan);
                            currentCurve.Clear();
                        }
                    }
                    else if (currentTrackPoint.IsCurrentPointEditable && nextTrackPoint.IsCurrentPointEditable)
                    {
                        currentCurve.Add(nextTrackPoint);
                    }
                    else if (currentTrackPoint.IsCurrentPointEditable && !nextTrackPoint.IsCurrentPointEditable)
                    {
                        currentCurve.Add(nextTrackPoint);

                        ProcessEditableCurve(currentCurve, MaxValidLegTimeSpan);
                        currentCurve.Clear();
                    }
                }
            }

            // check invalid legs
            {
                foreach (var trackLegInfo in LegInfos)
                {
                    // A leg info is flagged when any point with a timestamp in its half-open range
                    // [start, end) has an invalid next leg.
                    trackLegInfo.IsHasInvalidLegs = TrackPoints.Any(p => trackLegInfo.StartTimestamp.GetValueOrDefault() <= p.TimeStamp && p.TimeStamp < trackLegInfo.EndTimestamp.GetValueOrDefault()
                        ? p.IsNextLegInvalid
                        : false);
                }
            }

            IsHasInvalidLegs = LegInfos.Any(i => i.IsHasInvalidLegs);

            IsInternalChanges = false;
        }

        /// <summary>
        /// For each flagged leg, the number of filler points is the leg's duration divided by the
        /// limit, rounded down. A 5-hour leg with a 2-hour limit gets 2 points, placed at 1/3 and
        /// 2/3 of the rhumb distance. The filler points keep the default timestamp until
        /// ProcessEditableCurve sets one.
        /// </summary>
        private static void InsertIntermediatePointsIntoInvalidLeg(BindingList<EditableTrackPoint> track, TimeSpan maxValiTimeSpan)
        {
            for (int i = 0; i < track.Count - 1; i++)
            {
                var point = track[i];
                if (point.IsNextLegInvalid)
                {
                    var nextPoint = track[i + 1];
                    double distance = GeoTools.GetRhumbDistance(point.Position, nextPoint.Position);
                    double course = GeoTools.GetRhumbBearing(point.Position, nextPoint.Position);

                    int count = (int)((nextPoint.TimeStamp - point.TimeStamp).TotalMilliseconds / maxValiTimeSpan.TotalMilliseconds);
                    double distanceFraction = distance / (count + 1);
                    for (int c = 0; c < count; c++)
                    {
                        var location = GeoTools.GetRhumbDestination(point.Position, course, distanceFraction * (c + 1));
                        // Pre-incrementing i moves past each inserted point, so the outer loop
                        // continues after the filled leg and does not split it again.
                        track.Insert(++i, new EditableTrackPoint
                        {
                            Position = location,
                            IsCurrentPointEditable = true,
                            IsNextLegEditable = true
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the curve's first and last timestamps and spreads the time between them over the
        /// inner points in proportion to rhumb distance. For example, legs of 1 and 3 over 4 hours
        /// put the middle point at 1 hour. It then flags each leg longer than the limit as invalid.
        /// </summary>
        private static void ProcessEditableCurve(List<EditableTrackPoint> curve, TimeSpan maxValidLegTimeSpan)
        {
            if (curve.Count < 2)
            {
                return;
            }

            var startTime = curve[0].TimeStamp;
            var endTime = curve[curve.Count - 1].TimeStamp;

            // count distances
            double[] distances = new double[curve.Count - 1];
            double totalDistance = 0;
            for (int i = 0; i < curve.Count - 1; i++)
            {
                var previousPoint = curve[i];
                var currentPoint = curve[i + 1];
                var distance = GeoTools.GetRhumbDistance(previousPoint.Position, currentPoint.Position);
                distances[i] = distance;
                totalDistance += distance;
            }

            // correct time
            var timeDelta = endTime - startTime;
            DateTime currentTime = startTime;

            for (int i = 0; i < curve.Count - 1; i++)
            {
                // The last point's timestamp is never changed, so the curve keeps its original end
                // time.
                if (i != curve.Count - 2)
                {
                    // When all points coincide and the total distance is zero, the time is split
                    // equally between legs instead.
                    currentTime += TimeSpan.FromMilliseconds(timeDelta.TotalMilliseconds * (totalDistance > 0 ? distances[i] / totalDistance : 1.0 / (curve.Count - 1)));
                    curve[i + 1].TimeStamp = currentTime;
                }

                curve[i].IsNextLegInvalid = maxValidLegTimeSpan < curve[i + 1].TimeStamp - curve[i].TimeStamp;
            }
        }

        #endregion private services

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged
    }
}
