using System;
using System.Collections.Generic;
using System.Linq;
using MapControl;

namespace ZalroVan.BL.UserObjects
{
    /// <summary>
    /// Checks of an edited user object's locations: the object must not reach round the globe, and
    /// a new or moved segment must not cross the object's other segments.
    /// </summary>
    internal static class UserObjectGeographyHelper
    {
        /// <summary>
        /// True when the locations, laid out continuously across the antimeridian, span less than
        /// a full turn of longitude, so the object has one shape on the map.
        /// </summary>
        public static bool IsBoundingValid(List<Location> locations)
        {
            if (locations == null || locations.Count == 0)
            {
                return true;
            }

            var flatLocations = Auxiliary.GeoTools.FlattenLegLocations(locations);
            return flatLocations.Max(l => l.Longitude) - flatLocations.Min(l => l.Longitude) < 360;
        }

        /// <summary>
        /// True when the segment (its first two locations) crosses or touches one of the segments
        /// between consecutive locations of the polyline. A polyline of fewer than two locations
        /// has no segments.
        /// </summary>
        public static bool IsIntersect(List<Location> segment, List<Location> polyline)
        {
            if (segment == null || segment.Count < 2 || polyline == null || polyline.Count < 2)
            {
                return false;
            }

            // Longitudes are taken within half a turn of the segment's start, so segments near the
            // antimeridian are compared on one side of it.
            var origin = segment[0].Longitude;
            var a = ToPlane(segment[0], origin);
            var b = ToPlane(segment[1], origin);
            for (int i = 1; i < polyline.Count; i++)
            {
                if (SegmentsIntersect(a, b, ToPlane(polyline[i - 1], origin), ToPlane(polyline[i], origin)))
                {
                    return true;
                }
            }

            return false;
        }

        private static Tuple<double, double> ToPlane(Location location, double originLongitude)
        {
            var longitude = location.Longitude - 360 * Math.Round((location.Longitude - originLongitude) / 360);
            return Tuple.Create(longitude, location.Latitude);
        }

        private static bool SegmentsIntersect(Tuple<double, double> p1, Tuple<double, double> p2, Tuple<double, double> q1, Tuple<double, double> q2)
        {
            var d1 = Cross(q1, q2, p1);
            var d2 = Cross(q1, q2, p2);
            var d3 = Cross(p1, p2, q1);
            var d4 = Cross(p1, p2, q2);

            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
            {
                return true;
            }

            // An end lying on the other segment counts as touching.
            return (d1 == 0 && IsOnSegment(q1, q2, p1)) || (d2 == 0 && IsOnSegment(q1, q2, p2)) ||
                   (d3 == 0 && IsOnSegment(p1, p2, q1)) || (d4 == 0 && IsOnSegment(p1, p2, q2));
        }

        private static double Cross(Tuple<double, double> a, Tuple<double, double> b, Tuple<double, double> c)
        {
            return (b.Item1 - a.Item1) * (c.Item2 - a.Item2) - (b.Item2 - a.Item2) * (c.Item1 - a.Item1);
        }

        private static bool IsOnSegment(Tuple<double, double> a, Tuple<double, double> b, Tuple<double, double> c)
        {
            return Math.Min(a.Item1, b.Item1) <= c.Item1 && c.Item1 <= Math.Max(a.Item1, b.Item1) &&
                   Math.Min(a.Item2, b.Item2) <= c.Item2 && c.Item2 <= Math.Max(a.Item2, b.Item2);
        }
    }
}
