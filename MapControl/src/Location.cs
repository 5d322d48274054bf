using System;
using System.Globalization;

namespace MapControl
{
    /// <summary>
    /// A geographic location with latitude and longitude in degrees. The longitude is kept as set,
    /// so values outside -180..180 stand for the same meridian one or more world widths away.
    /// </summary>
    public class Location : IEquatable<Location>
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool Equals(Location location)
        {
            return !ReferenceEquals(location, null) &&
                   Latitude.Equals(location.Latitude) && Longitude.Equals(location.Longitude);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Location);
        }

        public override int GetHashCode()
        {
            return Latitude.GetHashCode() ^ (Longitude.GetHashCode() * 397);
        }

        /// <summary>
        /// "latitude,longitude" in the invariant culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
        }
    }
}
