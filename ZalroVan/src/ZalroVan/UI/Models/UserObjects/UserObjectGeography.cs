/*
 * Turns a Wkx geometry into an editable, bindable list of map locations tagged as point, line or
 * polygon, and turns the list back into a Wkx geometry. Each query builds a fresh type-specific
 * helper from a copy of the current list; the helper answers validity, builds the geometry, and
 * checks whether a proposed add, remove or replace keeps the shape within bounds and free of
 * self-crossing. The list's change handler keeps a polygon ring closed by mirroring the first
 * location into the last slot, then recomputes IsValid. The type must be set before locations are
 * loaded, because changing the type clears the list.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Wkx;
using MapControl;
using Geometry = Wkx.Geometry;
using System.Runtime.CompilerServices;
using ZalroVan.BL.UserObjects;

namespace ZalroVan.UI.Models.UserObjects
{
    /// <summary>
    /// Raises PropertyChanged for GeographyLocations, ObjectGeographyType and IsValid so bound
    /// views can follow edits.
    /// </summary>
    class UserObjectGeography : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Any value other than Point, Line or Polygon makes GetHelper return null, so IsValid is
        /// false, Geography is null and every IsAble check answers false.
        /// </summary>
        public enum GeographyType {Point = 0, Line = 8, Polygon = 16 , Undefined = 127 };

        GeographyType _objectGeographyType = GeographyType.Undefined;
        BindingList<LocationEx> _geographyLocations;
        bool _isValid;

        /// <summary>
        /// Converts each Wkx coordinate to a location with Y as latitude and X as longitude, folded
        /// into -180..180; a missing coordinate becomes 0.
        /// </summary>
        public UserObjectGeography(Geometry geography)
        {
            GeographyLocations = new BindingList<LocationEx>();
            // Subscribed before the type is set, so the Clear done by the type setter already runs
            // the handler and updates IsValid.
            GeographyLocations.ListChanged += OnGeographyLocationsListChanged;

            // A null geometry yields an empty point object, ready for a single location to be
            // added.
            if (geography == null)
            {
                ObjectGeographyType = GeographyType.Point;
                return;
            }

            switch (geography.GeometryType)
            {
                case GeometryType.Point:
                    {
                        ObjectGeographyType = GeographyType.Point;
                        if (geography is Wkx.Point)
                        {
                            var point = (Wkx.Point)geography;
                            // For example, Wkx point X=190, Y=10 becomes latitude 10 and longitude
                            // folded by MapLongitudeTo180_180.
                            UpdateGeographyLocations(new[] { new LocationEx(point.Y.GetValueOrDefault(), global::MapControl.GeoTools.MapLongitudeTo180_180(point.X.GetValueOrDefault())) });
                        }
                    }
                    break;
                case GeometryType.LineString:
                    {
                        ObjectGeographyType = GeographyType.Line;
                        if (geography is Wkx.LineString)
                        {
                            var lineStr = (Wkx.LineString)geography;
                            UpdateGeographyLocations(lineStr.Points.Select(p => new LocationEx(p.Y.GetValueOrDefault(), global::MapControl.GeoTools.MapLongitudeTo180_180(p.X.GetValueOrDefault()))));
                        }
                    }
                    break;
                case GeometryType.Polygon:
                    {
                        ObjectGeographyType = GeographyType.Polygon;
                        if (geography is Wkx.Polygon)
                        {
                            var polygon = (Wkx.Polygon)geography;
                            // Only the exterior ring is read; any interior rings are dropped, and
                            // the ring's points, including a closing point if present, are copied
                            // as given.
                            UpdateGeographyLocations(((Wkx.LineString)polygon.ExteriorRing).Points.Select(p => new LocationEx(p.Y.GetValueOrDefault(), global::MapControl.GeoTools.MapLongitudeTo180_180(p.X.GetValueOrDefault()))));
                        }
                    }
                    break;
                default:
                    {
                        ObjectGeographyType = GeographyType.Undefined;
                    }
                    break;
            }
            // Needed because UpdateGeographyLocations loads with list events switched off, so the
            // handler did not run for those adds.
            UpdateValidity();
        }

        #region Public

        public BindingList<global::MapControl.LocationEx> GeographyLocations
        {
            get { return _geographyLocations; }
            set
            {
                if (_geographyLocations != value)
                {
                    _geographyLocations = value;
                    RaisePropertyChanged("GeographyLocations");
                }
            }
        }

        public GeographyType ObjectGeographyType
        {
            get { return _objectGeographyType; }
            // Any real type change empties the list, since locations drawn for one shape need not
            // satisfy another's rules; assigning the same type keeps them.
            set
            {
                if (_objectGeographyType != value)
                {
                    _objectGeographyType = value;

                    if (GeographyLocations != null)
                        GeographyLocations.Clear();
                    RaisePropertyChanged("ObjectGeographyType");
                }
            }
        }

        /// <summary>
        /// Settable only here, through UpdateValidity, after construction and after every list
        /// change.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            private set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged("IsValid");
                }
            }
        }

        /// <summary>
        /// Built anew on each read from the current locations; null while the shape is invalid or
        /// the type is Undefined.
        /// </summary>
        public Geometry Geography
        {
            get
            {
                var helper = GetHelper();
                if (helper == null)
                    return null;

                return helper.Geometry;
            }
        }

        /// <summary>
        /// Each of these checks builds a fresh helper from the current list and answers false when
        /// the type is Undefined.
        /// </summary>
        public bool IsAbleToRemoveLocation(int index)
        {
            var helper = GetHelper();
            return (helper != null) && helper.IsAbleToRemoveLocation(index);
        }

        public bool IsAbleToAddLocation(Location loc)
        {
            var helper = GetHelper();
            return (helper != null) && helper.IsAbleToAddLocation(loc);
        }

        public bool IsAbleToReplaceLocation(int index, Location location)
        {
            var helper = GetHelper();
            return (helper != null) && helper.IsAbleToReplaceLocation(index, location);
        }

        public bool IsPointDuplicated(int index)
        {
            var helper = GetHelper();
            return (helper != null) && helper.IsPointDuplicated(index);
        }

        #endregion

        /// <summary>
        /// Events are off during the bulk add so the polygon closing logic in the handler does not
        /// fire midway, for example adding a copy of the first point once three are in.
        /// </summary>
        private void UpdateGeographyLocations(IEnumerable<global::MapControl.LocationEx> locations)
        {
            GeographyLocations.RaiseListChangedEvents = false;

            foreach (var loc in locations)
                GeographyLocations.Add(loc);

            GeographyLocations.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Point uses only the first location or none; line and polygon get the whole list, which
        /// the helper base copies into its own List.
        /// </summary>
        private GeographyTypeHelper GetHelper()
        {
            GeographyTypeHelper helper = null;

            if (ObjectGeographyType == GeographyType.Point)
            {
                helper = new PointGeographyHelper(GeographyLocations != null && GeographyLocations.Count > 0 ? GeographyLocations[0] : null);
            }
            else if (ObjectGeographyType == GeographyType.Line)
            {
                helper = new LineGeographyHelper(GeographyLocations);
            }
            else if (ObjectGeographyType == GeographyType.Polygon)
            {
                helper = new PolygonGeographyHelper(GeographyLocations);
            }

            return helper;
        }

        /// <summary>
        /// For a polygon the handler keeps the ring closed; its own edits run with events off so
        /// they do not re-enter this method.
        /// </summary>
        private void OnGeographyLocationsListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            if (ObjectGeographyType == GeographyType.Polygon)
            {
                GeographyLocations.RaiseListChangedEvents = false;

                if (listChangedEventArgs.ListChangedType == ListChangedType.ItemAdded)
                {
                    // Third point added: A,B,C becomes A,B,C,A, closing the triangle.
                    if (GeographyLocations.Count == 3)
                        GeographyLocations.Add(GeographyLocations[0]);
                }

                if (listChangedEventArgs.ListChangedType == ListChangedType.ItemChanged)
                {
                    // Moving the first point also moves the closing copy, so first and last stay
                    // equal.
                    if (GeographyLocations.Count > 2 && listChangedEventArgs.NewIndex == 0)
                        GeographyLocations[GeographyLocations.Count - 1] = GeographyLocations[0];
                }
                if (listChangedEventArgs.ListChangedType == ListChangedType.ItemDeleted)
                {
                    // Count is taken after the delete: A,B,C,A minus B leaves A,C,A, and the
                    // closing copy is removed to give the open pair A,C.
                    if (GeographyLocations.Count > 2)
                        if (GeographyLocations.Count == 3)
                            GeographyLocations.RemoveAt(GeographyLocations.Count - 1);
                        else
                        {
                            // Deleting the first of A,B,C,D,A leaves B,C,D,A; the stale copy A is
                            // removed and B appended, giving B,C,D,B.
                            if (listChangedEventArgs.NewIndex == 0)
                            {
                                GeographyLocations.RemoveAt(GeographyLocations.Count - 1);
                                GeographyLocations.Add(GeographyLocations[0]);
                            }
                        }
                }

                GeographyLocations.RaiseListChangedEvents = true;
            }

            UpdateValidity();
        }

        /// <summary>
        /// Runs after every list change of any kind, including for point and line objects.
        /// </summary>
        private void UpdateValidity()
        {
            var helper = GetHelper();
            IsValid = (helper != null) && helper.IsValid;
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Works on its own copy of the locations, so helper code that reorders the list, such as
        /// the polygon orientation fix, leaves the bound list untouched.
        /// </summary>
        private abstract class GeographyTypeHelper
        {
            protected List<Location> _locations;

            public abstract bool IsValid { get; }
            public abstract Geometry Geometry { get; }
            public abstract bool IsAbleToAddLocation(Location location);
            public abstract bool IsAbleToRemoveLocation(int index);
            public abstract bool IsAbleToReplaceLocation(int index, Location loation);
            public abstract bool IsPointDuplicated(int index);

            protected GeographyTypeHelper(IEnumerable<Location> locations)
            {
                _locations = locations != null ? locations.ToList() : null;
            }

            /// <summary>
            /// Returns the points from startIndex up to but not including endIndex; empty when
            /// startIndex is not below endIndex, and null when an index falls outside the list.
            /// </summary>
            protected List<Location> CutOffLineSegment(int startIndex, int endIndex)
            {
                try
                {
                    var list = new List<Location>();
                    for (int i = startIndex; i < endIndex; ++i)
                        list.Add(_locations[i]);
                    return list;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// A point object holds at most one location, and only index 0 can be removed or replaced.
        /// </summary>
        private class PointGeographyHelper : GeographyTypeHelper
        {
            public PointGeographyHelper(Location location) : base(location == null ? null : new[] { location }) { }

            public override bool IsValid
            {
                get { return _locations != null && _locations.Count == 1; }
            }

            public override Geometry Geometry
            {
                get
                {
                    return !IsValid ? null : new Wkx.Point(_locations[0].Longitude, _locations[0].Latitude);
                }
            }

            /// <summary>
            /// Allowed only while no location exists yet.
            /// </summary>
            public override bool IsAbleToAddLocation(Location location)
            {
                return (_locations == null || _locations.Count <= 0);
            }

            public override bool IsAbleToRemoveLocation(int index)
            {
                return (IsValid && index == 0);
            }

            public override bool IsAbleToReplaceLocation(int index, Location location)
            {
                return (IsValid && index == 0);
            }
            public override bool IsPointDuplicated(int index)
            {
                return false;
            }
        }

        /// <summary>
        /// A polyline is valid with two or more locations and is never treated as closed.
        /// </summary>
        private class LineGeographyHelper : GeographyTypeHelper
        {
            public LineGeographyHelper(IEnumerable<Location> locations) : base(locations) { }

            public override bool IsValid
            {
                get { return _locations != null && _locations.Count > 1; }
            }

            public override Geometry Geometry
            {
                get
                {
                    return !IsValid ? null : new Wkx.LineString(_locations.Select(x => new Wkx.Point(x.Longitude, x.Latitude)));
                }
            }

            /// <summary>
            /// The new segment runs from the current last point to the new one; it is tested only
            /// against segments that do not share that last point.
            /// </summary>
            public override bool IsAbleToAddLocation(Location location)
            {
                if (_locations == null || _locations.Count <= 0)
                    return true;

                var tempLocations = _locations.Select(x => x).ToList();
                tempLocations.Add(location);

                if (!UserObjectGeographyHelper.IsBoundingValid(tempLocations))
                    return false;

                // Drops the new point and the current last point, leaving points 0..n-2; for A,B,C
                // plus D this leaves A,B, and segment C-D is tested against A-B.
                tempLocations.RemoveRange(tempLocations.Count - 2, 2);

                return !UserObjectGeographyHelper.IsIntersect(new List<Location> { _locations[_locations.Count - 1], location }, tempLocations);
            }

            /// <summary>
            /// Removing an inner point joins its two neighbours with a new segment, which must not
            /// cross the rest of the line.
            /// </summary>
            public override bool IsAbleToRemoveLocation(int index)
            {
                if (_locations == null || index < 0 || _locations.Count <= index)
                    return false;

                // Removing an end point adds no segment, so only the index range is checked.
                if (index == 0 || index == (_locations.Count - 1))
                    return true;

                var tempLocations = _locations.Select(x => x).ToList();
                tempLocations.RemoveAt(index);

                if (!UserObjectGeographyHelper.IsBoundingValid(tempLocations))
                    return false;

                // For seven points with index 3, segment P2-P4 is tested against P0,P1 and against
                // P5,P6; the segments touching P2 or P4 are left out because they share an
                // endpoint.
                var segment = new List<Location> { _locations[index - 1], _locations[index + 1] };

                var subArray1 = CutOffLineSegment(0, index - 1);
                var subArray2 = CutOffLineSegment(index + 2, _locations.Count);

                return !UserObjectGeographyHelper.IsIntersect(segment, subArray1) && !UserObjectGeographyHelper.IsIntersect(segment, subArray2);
            }

            /// <summary>
            /// The moved point changes up to two segments, to its left and right neighbours, and
            /// each is tested against the rest of the old line.
            /// </summary>
            public override bool IsAbleToReplaceLocation(int index, Location location)
            {
                if (_locations == null || _locations.Count <= index || index < 0)
                    return false;

                if ((_locations.Count == 1) && (index == 0))
                    return true;

                var tempLocations = _locations.Select(x => x).ToList();
                tempLocations[index] = location;

                if (!UserObjectGeographyHelper.IsBoundingValid(tempLocations))
                    return false;


                // Check left location point

                if (0 <= index - 1)
                {
                    // Check intersection with the rest points
                    var segment = new List<Location> { _locations[index - 1], location };

                    // The left segment P(index-1)-new is tested against points before index-1 and
                    // from index+1 onward.
                    var subArray1 = CutOffLineSegment(0, index - 1);
                    var subArray2 = CutOffLineSegment(index + 1, _locations.Count);

                    if (UserObjectGeographyHelper.IsIntersect(segment, subArray1) || UserObjectGeographyHelper.IsIntersect(segment, subArray2))
                        return false;
                }


                // Check right location point
                if (index + 1 < _locations.Count)
                {
                    // The right segment new-P(index+1) is tested against points up to index-1 and
                    // from index+2 onward.
                    var segment = new List<Location> { location, _locations[index + 1] };

                    var subArray1 = CutOffLineSegment(0, index);
                    var subArray2 = CutOffLineSegment(index + 2, _locations.Count);

                    if (UserObjectGeographyHelper.IsIntersect(segment, subArray1) || UserObjectGeographyHelper.IsIntersect(segment, subArray2))
                        return false;
                }

                return true;
            }

            public override bool IsPointDuplicated(int index)
            {
                return false;
            }
        }

        /// <summary>
        /// Works on a closed ring whose last location repeats the first, as the handler maintains.
        /// </summary>
        private class PolygonGeographyHelper : GeographyTypeHelper
        {
            public PolygonGeographyHelper(IEnumerable<LocationEx> locations) : base(locations) { }

            /// <summary>
            /// Needs at least four stored locations with first equal to last, which is a triangle
            /// plus its closing copy.
            /// </summary>
            public override bool IsValid
            {
                get { return _locations != null && _locations.Count > 3 && global::MapControl.GeoTools.IsLocationEquals(_locations[0], _locations[_locations.Count - 1]); }
            }

            public override Geometry Geometry
            {
                get
                {
                    if (!IsValid)
                        return null;

                    // A null orientation result gives no geometry; a clockwise ring is reversed so
                    // the emitted polygon is never clockwise by this test.
                    var clockWiseOriented = ZalroVan.Auxiliary.GeoTools.IsClockWiseOriented(_locations);

                    if (clockWiseOriented == null)
                        return null;

                    if (clockWiseOriented == true)
                        _locations.Reverse();

                    return new Wkx.Polygon(_locations.Select(x => new Wkx.Point(x.Longitude, x.Latitude)));
                }
            }

            /// <summary>
            /// Adding is allowed only while fewer than three locations exist; after the third the
            /// handler closes the ring and this returns false.
            /// </summary>
            public override bool IsAbleToAddLocation(Location location)
            {
                if (_locations == null || _locations.Count <= 0)
                    return true;

                if (_locations.Count < 3)
                {
                    var tempLocations = _locations.Select(x => x).ToList();
                    tempLocations.Add(location);
                    // For A,B plus C the candidate A,B,C,A is checked for bounds as a closed
                    // triangle.
                    tempLocations.Add(tempLocations[0]);

                    return UserObjectGeographyHelper.IsBoundingValid(tempLocations);
                }

                return false;

            }

            /// <summary>
            /// Indices 0 and the last both name the ring's start point, so either one removes the
            /// start and its closing copy together.
            /// </summary>
            public override bool IsAbleToRemoveLocation(int index)
            {
                if (_locations == null || index < 0 || _locations.Count <= index)
                    return false;

                // With A,B,C,A any removal is allowed; the handler then reopens the list to two
                // points.
                if (_locations.Count <= 4)	// Not enough points to form oblasson
                    return true;

                var tempLocations = _locations.Select(x => x).ToList();

                var boundaryPoint = (index == 0 || index == (_locations.Count - 1));

                // The start point and its copy are both dropped, so the ring closes with a new
                // edge from P1 to P(n-2).
                if (boundaryPoint) // Boundary point of oblasson
                {
                    tempLocations.RemoveAt(_locations.Count - 1);
                    tempLocations.RemoveAt(0);
                }
                else
                {
                    tempLocations.RemoveAt(index);
                }

                if (!UserObjectGeographyHelper.IsBoundingValid(tempLocations))
                    return false;

                if (boundaryPoint)
                {
                    // For A,B,C,D,E,A the new edge B-E is tested against C,D.
                    return !UserObjectGeographyHelper.IsIntersect(new List<Location> { _locations[1], _locations[_locations.Count - 2] },
                        CutOffLineSegment(2, _locations.Count - 2));
                }

                var segment = new List<Location> { _locations[index - 1], _locations[index + 1] };

                // When index is n-2, its right neighbour is the closing copy of P0, so P0 is
                // skipped: for A,B,C,D,E,A removing E tests D-A against B,C.
                var subArray1 = CutOffLineSegment(index + 2 == _locations.Count ? 1 : 0, index - 1);
                // When index is 1, its left neighbour is P0, so the closing copy is skipped:
                // removing B tests A-C against D,E.
                var subArray2 = CutOffLineSegment(index + 2, index - 1 == 0 ? _locations.Count - 1 : _locations.Count);

                return !UserObjectGeographyHelper.IsIntersect(segment, subArray1) && !UserObjectGeographyHelper.IsIntersect(segment, subArray2);
            }

            /// <summary>
            /// As with removal, index 0 or the last index moves the start point and its closing
            /// copy together.
            /// </summary>
            public override bool IsAbleToReplaceLocation(int index, Location location)
            {
                if (_locations == null || _locations.Count <= index || index < 0)
                    return false;

                if ((_locations.Count == 1) && (index == 0))
                    return true;

                var tempLocations = _locations.Select(x => x).ToList();
                var boundaryPoint = (index == 0 || index == (_locations.Count - 1));

                // Both ends of the ring change so the candidate stays closed for the bounds check.
                if (boundaryPoint)	// Boundary point of oblasson
                {
                    tempLocations[_locations.Count - 1] = location;
                    tempLocations[0] = location;
                }
                else
                    tempLocations[index] = location;

                if (!UserObjectGeographyHelper.IsBoundingValid(tempLocations))
                    return false;

                // Check left location point
                if (boundaryPoint)
                {
                    // For A,B,C,D,E,A with A moved to X, edge X-B is tested against C,D,E and edge
                    // X-E against B,C,D; the right-side check below is not reached.
                    var segmentL = new List<Location> { location, _locations[1] };
                    var subArrayL1 = CutOffLineSegment(2, _locations.Count - 1);
                    var left = new List<Location> { location, _locations[_locations.Count - 2] };
                    var subArrayL2 = CutOffLineSegment(1, _locations.Count - 2);
                    return !UserObjectGeographyHelper.IsIntersect(left, subArrayL2) && !UserObjectGeographyHelper.IsIntersect(segmentL, subArrayL1);
                }
                else if (0 <= index - 1)
                {
                    // Check intersection with the rest points
                    var segment = new List<Location> { _locations[index - 1], location };

                    var subArray1 = CutOffLineSegment(0, index - 1);
                    // When index is 1 the left neighbour is P0, so the closing copy is left out:
                    // for A,B,C,D,E,A moving B to X tests A-X against C,D,E only.
                    var subArray2 = CutOffLineSegment(index + 1, index - 1 == 0 ? _locations.Count - 1 : _locations.Count);

                    if (UserObjectGeographyHelper.IsIntersect(segment, subArray1) || UserObjectGeographyHelper.IsIntersect(segment, subArray2))
                        return false;
                }


                // Check right location point
                if (index + 1 < _locations.Count)
                {
                    var segment = new List<Location> { location, _locations[index + 1] };

                    // When index is n-2 the right neighbour is the closing copy, so P0 is left
                    // out: moving E to X tests X-A against B,C,D only.
                    var subArray1 = CutOffLineSegment(index + 2 == _locations.Count ? 1 : 0, index);
                    var subArray2 = CutOffLineSegment(index + 2, _locations.Count);

                    if (UserObjectGeographyHelper.IsIntersect(segment, subArray1) || UserObjectGeographyHelper.IsIntersect(segment, subArray2))
                        return false;
                }

                return true;
            }

            /// <summary>
            /// Marks the closing copy, the last index of a ring of four or more, as a repeat of the
            /// first location.
            /// </summary>
            public override bool IsPointDuplicated(int index)
            {
                return (_locations != null && _locations.Count > 3 && index == _locations.Count - 1);
            }
        }
    }
}
