using System;
using System.Text;

namespace MapControl
{
    /// <summary>
    /// Gives the address of each map tile from UriFormat, in which {x}, {y} and {z} stand for the
    /// tile's column, row and zoom level (XYZ tiles of the Web Mercator square) and {q} for its
    /// quadkey.
    /// </summary>
    public class TileSource
    {
        public TileSource()
        {
        }

        public TileSource(string uriFormat)
        {
            UriFormat = uriFormat;
        }

        public string UriFormat { get; set; }

        /// <summary>
        /// The tile's address, or null for no tile.
        /// </summary>
        public virtual Uri GetUri(int x, int y, int zoomLevel)
        {
            if (UriFormat == null)
                return null;

            var uri = UriFormat.Replace("{x}", x.ToString()).Replace("{y}", y.ToString()).Replace("{z}", zoomLevel.ToString());
            return new Uri(uri.Contains("{q}") ? uri.Replace("{q}", GetQuadKey(x, y, zoomLevel)) : uri);
        }

        /// <summary>
        /// Tile sources of one type with one UriFormat give the same tiles.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && ((TileSource)obj).UriFormat == UriFormat;
        }

        public override int GetHashCode()
        {
            return UriFormat == null ? 0 : UriFormat.GetHashCode();
        }

        /// <summary>
        /// One digit per zoom level, from the top: 0 top left, 1 top right, 2 bottom left, 3
        /// bottom right. Column 3, row 5 at zoom 3 gives "213".
        /// </summary>
        internal static string GetQuadKey(int x, int y, int zoomLevel)
        {
            var quadKey = new StringBuilder(zoomLevel);
            for (int level = zoomLevel - 1; level >= 0; level--)
            {
                quadKey.Append((char)('0' + ((x >> level) & 1) + 2 * ((y >> level) & 1)));
            }

            return quadKey.ToString();
        }
    }
}
