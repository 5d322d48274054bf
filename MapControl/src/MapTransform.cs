using System;
using System.Windows;

namespace MapControl
{
    /// <summary>
    /// Projects geographic locations to continuous map coordinates and back. Longitudes are not
    /// wrapped, so a location one turn further east lands one world width further right.
    /// </summary>
    public abstract class MapTransform
    {
        public abstract Point Transform(Location location);

        public abstract Location Transform(Point point);
    }

    /// <summary>
    /// Spherical Mercator: x is the longitude and y the Mercator ordinate, both in degrees, so the
    /// world tile square spans -180..180 on both axes.
    /// </summary>
    public class MercatorTransform : MapTransform
    {
        /// <summary>
        /// The latitude whose Mercator ordinate is 180; locations nearer the poles are drawn at
        /// the map's edge.
        /// </summary>
        private const double MaxLatitude = 85.051128779806589;

        public override Point Transform(Location location)
        {
            return new Point(location.Longitude, LatitudeToY(location.Latitude));
        }

        public override Location Transform(Point point)
        {
            return new Location(YToLatitude(point.Y), point.X);
        }

        internal static double LatitudeToY(double latitude)
        {
            latitude = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, latitude));
            return Math.Log(Math.Tan((latitude + 90) * Math.PI / 360)) * 180 / Math.PI;
        }

        internal static double YToLatitude(double y)
        {
            return Math.Atan(Math.Exp(y * Math.PI / 180)) * 360 / Math.PI - 90;
        }

        /// <summary>
        /// The area of the XYZ tile x, y at the zoom level.
        /// </summary>
        internal static LocationRect GetTileRect(int x, int y, int zoomLevel)
        {
            var tileSize = 360.0 / (1 << zoomLevel);
            return new LocationRect(YToLatitude(180 - y * tileSize), -180 + x * tileSize,
                                    YToLatitude(180 - (y + 1) * tileSize), -180 + (x + 1) * tileSize);
        }
    }
}
