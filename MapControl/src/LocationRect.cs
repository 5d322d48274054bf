/*
 * Stores a geographic rectangle as a southwest and a northeast Location, rebuilding each corner
 * from its latitude and longitude when corners are passed in or read out, so a caller never holds
 * the stored instances. When West is greater than East, the longitude span is treated as wrapping,
 * and Center and Width then go through GeoTools helpers instead of plain subtraction. The ==
 * operator holds the value comparison of the two corners, and !=, both Equals overloads and the
 * containment and intersection tests build on it or on GeoTools segment checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MapControl
{
    /// <summary>
    /// Represents a map rectangle in Location (geographic) coordinates
    /// </summary>
    public class LocationRect : IEquatable<LocationRect>
    {
        /// <summary>
        /// Only the North, South, East and West setters change fields of these stored instances in
        /// place; the corner setters replace them.
        /// </summary>
        private Location _neCorner;
        private Location _swCorner;

        public LocationRect()
        {
            _neCorner = new Location();
            _swCorner = new Location();
        }

        /// <summary>
        /// Reads the source through its corner getters, which already return fresh Locations, and
        /// the target constructor copies them again.
        /// </summary>
        public LocationRect(LocationRect rect) : this(rect.Southwest, rect.Northeast)
        { }

        /// <summary>
        /// GeoTools works out the bounding rectangle of the list, and its corners are then copied
        /// through the copy constructor.
        /// </summary>
        public LocationRect(List<Location> locations) : this(GeoTools.CalculateBounding(locations))
        { }

        public LocationRect(Location swCorner, Location neCorner)
        {
            _swCorner = new Location(swCorner.Latitude, swCorner.Longitude);
            _neCorner = new Location(neCorner.Latitude, neCorner.Longitude);
        }

        /// <summary>
        /// Arguments come in the order north, west, south, east, and none of them is checked or
        /// reordered.
        /// </summary>
        public LocationRect(double north, double west, double south, double east)
        {
            _swCorner = new Location(south, west);
            _neCorner = new Location(north, east);
        }

        public static bool operator !=(LocationRect rect1, LocationRect rect2)
        {
            return !(rect1 == rect2);
        }

        public static bool operator ==(LocationRect rect1, LocationRect rect2)
        {
            if (ReferenceEquals(rect1, rect2))
            {   // same object or both null
                return true;
            }
            // The casts to object keep these null checks from calling this overloaded operator
            // again.
            if (((object)rect1 == null) || ((object)rect2 == null))
            {
                return false;
            }
            return rect1.Southwest.Equals(rect2.Southwest) &&
                   rect1.Northeast.Equals(rect2.Northeast);
        }

        /// <summary>
        /// Gets the rectangle's center.
        /// </summary>
        public Location Center
        {
            get
            {
                // Plain mean of the two latitudes, for example south 10 and north 30 give 20.
                double latitude = (_swCorner.Latitude + _neCorner.Latitude)/2;
                double longitude;
                // For a non-wrapping span such as west 10 and east 30, the centre is 20; otherwise
                // half of GeoLonDistance from west to east is added to west and the sum is brought
                // back into range by MapLongitudeTo180_180.
                if (_swCorner.Longitude <= _neCorner.Longitude)
                {
                    longitude = (_swCorner.Longitude + _neCorner.Longitude)/2;
                }
                else
                {
                    longitude = GeoTools.MapLongitudeTo180_180(_swCorner.Longitude +
                        GeoTools.GeoLonDistance(_swCorner.Longitude, _neCorner.Longitude)/2);
                }
                return new Location(latitude, longitude);
            }
        }

        /// <summary>
        /// Gets or sets the rectangle's east border (longitude).
        /// </summary>
        public double East
        {
            get { return _neCorner.Longitude; }
            // East is written as given, so setting it below West turns the rectangle into a
            // wrapping one.
            set { _neCorner.Longitude = value; }
        }

        /// <summary>
        /// Gets or sets the rectangle's north border (latitude).
        /// </summary>
        public double North
        {
            get { return _neCorner.Latitude; }
            set
            {
                _neCorner.Latitude = value;
                // The south edge is pulled down with a too-low north, for example south 10 and
                // North set to 5 leave both at 5, so this setter never makes Height negative.
                if (value < _swCorner.Latitude)
                {
                    _swCorner.Latitude = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the rectangle's northeast corner.
        /// </summary>
        public Location Northeast
        {
            get { return new Location(_neCorner.Latitude, _neCorner.Longitude); }
            // No ordering is checked here, so a corner set south of the southwest one gives a
            // negative Height.
            set { _neCorner = new Location(value.Latitude, value.Longitude); }
        }

        /// <summary>
        /// Gets the rectangle's northwest corner.
        /// </summary>
        public Location Northwest
        {
            get { return new Location(_neCorner.Latitude, _swCorner.Longitude); }
        }

        /// <summary>
        /// Gets or sets the rectangle's south border (latitude).
        /// </summary>
        public double South
        {
            get { return _swCorner.Latitude; }
            set
            {
                _swCorner.Latitude = value;
                // Mirrors the North setter: a south above the north edge lifts the north edge to
                // the same value.
                if (_neCorner.Latitude < value)
                {
                    _neCorner.Latitude = value;
                }
            }
        }

        /// <summary>
        /// Gets the rectangle's southeast corner.
        /// </summary>
        public Location Southeast
        {
            get { return new Location(_swCorner.Latitude, _neCorner.Longitude); }
        }

        /// <summary>
        /// Gets or sets the rectangle's southwest corner.
        /// </summary>
        public Location Southwest
        {
            get { return new Location(_swCorner.Latitude, _swCorner.Longitude); }
            set { _swCorner = new Location(value.Latitude, value.Longitude); }
        }

        /// <summary>
        /// Gets or sets the rectangle's west border (longitude).
        /// </summary>
        public double West
        {
            get { return _swCorner.Longitude; }
            set { _swCorner.Longitude = value; }
        }

        /// <summary>
        /// Gets the rectangle's width in degrees.
        /// </summary>
        public double Width
        {
            // West 10 and East 30 give 20; when West is greater than East, GeoLonDistance measures
            // the span across the wrap.
            get { return West <= East ? East - West : GeoTools.GeoLonDistance(West, East); }
        }

        /// <summary>
        /// Gets the rectangle's height in degrees.
        /// </summary>
        public double Height
        {
            // Latitudes do not wrap, so this is a plain difference.
            get { return North - South; }
        }

        public bool Equals(LocationRect value)
        {
            return this == value;
        }

        public override bool Equals(Object obj)
        {
            // A non-LocationRect argument becomes null here, and == then returns false.
            return this == (obj as LocationRect);
        }

        public override int GetHashCode()
        {
            // XOR is order-independent, so swapping the two corners yields the same hash.
            return _swCorner.GetHashCode() ^ _neCorner.GetHashCode();
        }

        public bool IsContain(Location point)
        {
            // Latitude bounds are inclusive, and the longitude test is left to GeoTools so a
            // wrapping span is handled there.
            return this.South <= point.Latitude && point.Latitude <= this.North &&
                GeoTools.IsPointInsideLonSegment(this.West, this.East, point.Longitude, false);
        }

        public bool IsContain(LocationRect rect)
        {
            // Both latitudes of the inner rectangle must lie within this one's inclusive latitude
            // range, and its longitude span must lie inside this one's span.
            return GeoTools.IsSengemtInsideSegment(this.West, this.East, rect.West, rect.East) &&
                this.South <= rect.South && rect.South <= this.North &&
                this.South <= rect.North && rect.North <= this.North;
        }

        public bool IsIntersect(LocationRect rect)
        {
            // The longitude tests below run only when this latitude condition holds.
            if ((rect.South <= this.North && this.North <= rect.North) ||
                                    (rect.South <= this.South && this.South <= rect.South) ||
                                    (this.South <= rect.North && rect.North <= this.North) ||
                                    (this.South <= rect.South && rect.South <= this.South))
            {
                // Longitude overlap is accepted as soon as one endpoint of either span falls
                // inside the other span.
                return GeoTools.IsPointInsideLonSegment(new Tuple<double, double>(rect.West, rect.East), West, false) ||
                    GeoTools.IsPointInsideLonSegment(new Tuple<double, double>(rect.West, rect.East), East, false) ||
                    GeoTools.IsPointInsideLonSegment(new Tuple<double, double>(West, East), rect.West, false) ||
                    GeoTools.IsPointInsideLonSegment(new Tuple<double, double>(West, East), rect.East, false);
            }
            return false;
        }

        public override string ToString()
        {
            // Produces the southwest corner, a semicolon, then the northeast corner.
            return string.Format(CultureInfo.InvariantCulture, "{0};{1}", _swCorner, _neCorner);
        }
    }
}
