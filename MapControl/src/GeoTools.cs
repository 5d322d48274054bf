using System;
using System.Collections.Generic;
using System.Linq;

namespace MapControl
{
    /// <summary>
    /// Geographic helpers on Location and LocationRect. The program's ZalroVan.Auxiliary.GeoTools
    /// derives from this class, so the members below stand once for both names.
    /// </summary>
    public class GeoTools
    {
        /// <summary>
        /// Equatorial radius in metres of the WGS84 ellipsoid; every distance here treats the earth
        /// as a sphere of this radius.
        /// </summary>
        protected const double sm_a = 6378137;

        /// <summary>
        /// Metres in one nautical mile.
        /// </summary>
        private const double MetersInNauticalMile = 1852;

        /// <summary>
        /// Two locations closer than this in both coordinates (degrees) count as the same point.
        /// </summary>
        private const double LocationEpsilon = 1E-9;

        public static double DegToRad(
            double deg)
        {
            return (deg / 180.0 * Math.PI);
        }

        public static double RadToDeg(
            double rad)
        {
            return (rad / Math.PI * 180.0);
        }

        public static double MetersToNm(double meters)
        {
            return meters / MetersInNauticalMile;
        }

        public static double GetRhumbDistance(
            Location start,
            Location end)
        {
            double dLat = DegToRad(end.Latitude - start.Latitude);
            double dLon = DegToRad(end.Longitude - start.Longitude);
            double latStart = DegToRad(start.Latitude);

            // Difference in Mercator-stretched latitude; a rhumb line is a straight line in these
            // coordinates.
            double dPhi = Math.Log(Math.Tan(DegToRad(end.Latitude) / 2 + Math.PI / 4)
                    / Math.Tan(latStart / 2 + Math.PI / 4));

            // On an east-west course dPhi is near zero, so the ratio is replaced by the cosine of
            // the start latitude to avoid dividing zero by zero.
            double q = Math.Abs(dLat) > 1E-10 ? dLat / dPhi : Math.Cos(latStart);

            // Take the shorter way round the antimeridian: a 350 degree eastward span becomes 10
            // degrees westward.
            if (Math.Abs(dLon) > Math.PI)
            {
                dLon = dLon > 0
                       ? -(2 * Math.PI - dLon)
                       : (2 * Math.PI + dLon);
            }

            return Math.Sqrt(dLat * dLat + q * q * dLon * dLon) * sm_a;
        }

        public static List<Location> GenerateGreatCircle(
            Location p1,
            Location p2,
            bool isIncludeExtremePoints = false)
        {
            double distance = GetGreatCircleDistance(p1, p2);
            // Fraction of the path between points, so the points fall about every 92600 m;
            // coincident points give a distance of zero, and therefore an infinite step.
            double toPoint = 926.0 * 100 / distance;
            double u = GetDistanceAsRadians(p1, p2);

            double lat1 = DegToRad(p1.Latitude);
            double lon1 = DegToRad(p1.Longitude);

            double lat2 = DegToRad(p2.Latitude);
            double lon2 = DegToRad(p2.Longitude);

            List<Location> locations = new List<Location>();
            if (isIncludeExtremePoints)
                locations.Add(p1);

            for (double x = toPoint; x < 1; x += toPoint)
            {
                // Spherical interpolation weights; at fraction x the point lies x of the way along
                // the arc between p1 and p2.
                double a = Math.Sin((1 - x) * u) / Math.Sin(u);
                double b = Math.Sin(x * u) / Math.Sin(u);

                double xLat = a * Math.Cos(lat1) * Math.Cos(lon1) + b * Math.Cos(lat2) * Math.Cos(lon2);
                double yLat = a * Math.Cos(lat1) * Math.Sin(lon1) + b * Math.Cos(lat2) * Math.Sin(lon2);

                double lat = Math.Atan2(a * Math.Sin(lat1) + b * Math.Sin(lat2), Math.Sqrt(Math.Pow(xLat, 2) + Math.Pow(yLat, 2)));
                double lon = Math.Atan2(yLat, xLat);

                Location point = new Location(RadToDeg(lat), RadToDeg(lon));
                locations.Add(point);
            }

            if (isIncludeExtremePoints)
                locations.Add(p2);

            return locations;
        }

        /// <summary>
        /// the returned value is in [0, 360)
        /// </summary>
        /// <param name="longitudeFrom"></param>
        /// <param name="longitudeTo"></param>
        /// <returns></returns>
        public static double GeoLonDistance(
            double longitudeFrom,
            double longitudeTo)
        {
            longitudeFrom = MapLongitudeTo180_180(longitudeFrom);
            longitudeTo = MapLongitudeTo180_180(longitudeTo);

            // Longitudes that are equal within 1E-12 count as the same, so rounding noise does not
            // turn into a distance of 360.
            if (Math.Abs(longitudeFrom - longitudeTo) < 1E-12)
                return 0.0;

            // The result is measured eastward from longitudeFrom, so 170 to -170 gives 20.
            if (longitudeFrom <= longitudeTo)
                return longitudeTo - longitudeFrom;
            else
                return 360 - longitudeFrom + longitudeTo;
        }

        public static double GetGreatCircleDistance(
            Location start,
            Location end)
        {
            double lat1 = DegToRad(start.Latitude);
            double lon1 = DegToRad(start.Longitude);
            double lat2 = DegToRad(end.Latitude);
            double lon2 = DegToRad(end.Longitude);

            double dist = Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon1 - lon2);
            // Rounding can push the cosine slightly outside [-1, 1], where Math.Acos would return
            // NaN.
            if (Math.Abs(dist) > 1)
                dist = dist > 1 ? 1 : -1;

            return Math.Acos(dist) * sm_a;
        }

        /// <summary>
        /// [0; 360)
        /// </summary>
        /// <param name="longitude"></param>
        /// <returns></returns>
        public static double MapLongitudeTo0_360(double longitude)
        {
            // Truncation toward zero needs the extra -1 for negative input, so -10 gives 350.
            return (longitude) - 360 * ((int)(longitude / 360) - ((longitude < 0) ? 1 : 0));
        }

        /// <summary>
        /// [-180; 180]
        /// </summary>
        /// <param name="longitude"></param>
        /// <returns></returns>
        public static double MapLongitudeTo180_180(double longitude)
        {
            double lon = MapLongitudeTo0_360(longitude);
            if (lon > 180)
                lon -= 360;
            return lon;
        }

        /// <summary>
        /// Bounding rectangle of the locations. Longitudes within -180..180 that leave a gap of
        /// more than half the globe between them are taken to cross the date line: the rectangle
        /// then has West greater than East (points at 170 and -170 give West 170, East -170).
        /// Longitudes outside -180..180 (flattened around the date line) are kept as they are.
        /// </summary>
        public static LocationRect CalculateBounding(List<Location> locations)
        {
            return CalculateBounding(locations.Select(l => new LocationRect(l, l)).ToList());
        }

        /// <summary>
        /// Bounding rectangle of the rectangles, by the same rules as for locations; a rectangle
        /// with West greater than East spans the date line. No rectangles give an empty one.
        /// </summary>
        public static LocationRect CalculateBounding(List<LocationRect> rects)
        {
            if (rects.Count == 0)
                return new LocationRect();

            double north = rects.Max(r => r.North);
            double south = rects.Min(r => r.South);

            if (rects.Any(r => r.West < -180 || 180 < r.West || r.East < -180 || 180 < r.East))
                return new LocationRect(north, rects.Min(r => r.West), south, rects.Max(r => r.East));

            // Each rectangle is a span from West eastward by Width; sorted by West, the spans are
            // swept for the widest uncovered gap. A span reaching past 180 also covers the start
            // of the list one turn further on (wrappedEnd).
            var spans = rects.Select(r => Tuple.Create(r.West, r.West + r.Width)).OrderBy(s => s.Item1).ToList();
            double maxEnd = spans.Max(s => s.Item2);
            double wrappedEnd = maxEnd - 360;

            double west = spans[0].Item1;
            double east = maxEnd;
            double widestGap = 180;
            double end = spans[0].Item2;
            for (int i = 1; i < spans.Count; i++)
            {
                double gapStart = Math.Max(end, wrappedEnd);
                if (spans[i].Item1 - gapStart > widestGap)
                {
                    // A gap of more than half the globe: the rectangle lies around the date line.
                    widestGap = spans[i].Item1 - gapStart;
                    west = spans[i].Item1;
                    east = gapStart;
                }
                end = Math.Max(end, spans[i].Item2);
            }

            if (east - west >= 360)
                return new LocationRect(north, -180, south, 180);

            return new LocationRect(north, west, south, east > 180 ? east - 360 : east);
        }

        /// <summary>
        /// Whether lon lies in the span from west eastward to east, borders included; west greater
        /// than east spans the date line. With isLongitudesInRange the three are taken as given in
        /// -180..180 (so 180 and -180 stay apart); otherwise they are compared as meridians, so
        /// values a whole turn apart are the same and a span of 360 or more holds every longitude.
        /// </summary>
        public static bool IsPointInsideLonSegment(double west, double east, double lon, bool isLongitudesInRange)
        {
            if (isLongitudesInRange)
                return west <= east ? west <= lon && lon <= east : west <= lon || lon <= east;

            if (west <= east && east - west >= 360)
                return true;

            return GeoLonDistance(west, lon) <= GeoLonDistance(west, east);
        }

        /// <summary>
        /// IsPointInsideLonSegment with the span given as (west, east).
        /// </summary>
        public static bool IsPointInsideLonSegment(Tuple<double, double> segment, double lon, bool isLongitudesInRange)
        {
            return IsPointInsideLonSegment(segment.Item1, segment.Item2, lon, isLongitudesInRange);
        }

        /// <summary>
        /// Whether the span from innerWest eastward to innerEast lies within the span from west
        /// eastward to east, borders included, comparing longitudes as meridians.
        /// </summary>
        public static bool IsSengemtInsideSegment(double west, double east, double innerWest, double innerEast)
        {
            double width = west <= east ? east - west : GeoLonDistance(west, east);
            if (width >= 360)
                return true;

            double innerWidth = innerWest <= innerEast ? innerEast - innerWest : GeoLonDistance(innerWest, innerEast);
            return GeoLonDistance(west, innerWest) + innerWidth <= width;
        }

        /// <summary>
        /// Whether two locations are the same point, allowing for rounding noise.
        /// </summary>
        public static bool IsLocationEquals(Location location1, Location location2)
        {
            return Math.Abs(location1.Latitude - location2.Latitude) < LocationEpsilon &&
                   Math.Abs(location1.Longitude - location2.Longitude) < LocationEpsilon;
        }

        /// <summary>
        /// the input is in degrees, the result is in radians
        /// 
        /// The formula is:
        /// L = 2*asin ( sqrt ( sin ^ 2 ( (a - c) / 2 ) + cos(a) * cos(c) * sin ^ 2 ((b - d) / 2) ) )
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        private static double GetDistanceAsRadians(Location point1, Location point2)
        {
            double lat1 = DegToRad(point1.Latitude);
            double lon1 = DegToRad(point1.Longitude);
            double lat2 = DegToRad(point2.Latitude);
            double lon2 = DegToRad(point2.Longitude);
            // Haversine form, which keeps precision for short distances where the acos form loses
            // it.
            return 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat1 - lat2) / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin((lon1 - lon2) / 2), 2)));
        }
    }
}
