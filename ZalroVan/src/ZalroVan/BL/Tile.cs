using System;
using System.Text;

namespace ZalroVan.BL
{
    /// <summary>
    /// The square Mercator tile system of web maps: at level n the world is 256 * 2^n pixels
    /// wide.
    /// </summary>
    internal static class Tile
    {
        private const double EarthRadius = 6378137;
        private const double MaxLatitude = 85.05112878;

        /// <summary>
        /// Metres on the ground per map pixel at the latitude and level.
        /// </summary>
        public static double GroundResolution(double latitude, int levelOfDetail)
        {
            latitude = Math.Min(Math.Max(latitude, -MaxLatitude), MaxLatitude);
            return Math.Cos(latitude * Math.PI / 180) * 2 * Math.PI * EarthRadius / (256L << levelOfDetail);
        }

        /// <summary>
        /// The quad key of a tile: one digit per level, from the top, each digit taking its bit
        /// of x as 1 and of y as 2; tile 3, 5 at level 3 gives "213".
        /// </summary>
        public static string TileXYToQuadKey(int tileX, int tileY, int levelOfDetail)
        {
            var quadKey = new StringBuilder();
            for (var i = levelOfDetail; i > 0; i--)
            {
                var digit = '0';
                var mask = 1 << (i - 1);
                if ((tileX & mask) != 0)
                    digit++;
                if ((tileY & mask) != 0)
                    digit += (char)2;
                quadKey.Append(digit);
            }

            return quadKey.ToString();
        }
    }
}
