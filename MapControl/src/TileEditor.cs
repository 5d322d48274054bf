using System;
using System.Collections.Generic;
using System.Linq;

namespace MapControl
{
    /// <summary>
    /// Edits an area made of map tiles, held as a quad string: the quadkeys of its tiles joined by
    /// ";" in ordinal order, for example "1202;1203;1212". A quadkey has one digit per zoom level
    /// (0 top left, 1 top right, 2 bottom left, 3 bottom right), so a tile covers all the tiles
    /// whose quadkeys start with its own. The tile edited at a map zoom level is the one of that
    /// level (rounded down) under the location.
    /// </summary>
    public class TileEditor
    {
        private const int MaxLevel = 23;

        private readonly SortedSet<string> _quadKeys;

        public TileEditor(string quadString)
        {
            _quadKeys = new SortedSet<string>((quadString ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries),
                                              StringComparer.Ordinal);
        }

        public string GetQuadString()
        {
            return string.Join(";", _quadKeys);
        }

        /// <summary>
        /// The tile under the location at the zoom level, and whether the area holds all of it.
        /// </summary>
        public LocationRect GetLocationRect(Location location, double zoomLevel, out bool isAlreadyFilled)
        {
            var quadKey = GetQuadKey(location, zoomLevel);
            isAlreadyFilled = FindFilledAncestor(quadKey) != null;
            return GetRect(quadKey);
        }

        /// <summary>
        /// Adds the tile under the location at the zoom level to the area, or takes it out. With
        /// isMergingSiblings, four filled tiles of one parent are then held as the parent.
        /// </summary>
        public void SetQuad(double latitude, double longitude, double zoomLevel, bool isAdd, bool isMergingSiblings)
        {
            var quadKey = GetQuadKey(new Location(latitude, longitude), zoomLevel);
            var ancestor = FindFilledAncestor(quadKey);

            if (isAdd)
            {
                if (ancestor != null)
                    return;

                _quadKeys.RemoveWhere(q => q.StartsWith(quadKey, StringComparison.Ordinal));
                _quadKeys.Add(quadKey);

                while (isMergingSiblings && quadKey.Length > 1 && "0123".All(d => _quadKeys.Contains(quadKey.Substring(0, quadKey.Length - 1) + d)))
                {
                    quadKey = quadKey.Substring(0, quadKey.Length - 1);
                    _quadKeys.RemoveWhere(q => q.StartsWith(quadKey, StringComparison.Ordinal));
                    _quadKeys.Add(quadKey);
                }

                return;
            }

            _quadKeys.RemoveWhere(q => q.StartsWith(quadKey, StringComparison.Ordinal));

            // A larger filled tile is split: the siblings of each tile on the way down stay.
            if (ancestor != null && ancestor != quadKey)
            {
                _quadKeys.Remove(ancestor);
                for (int level = ancestor.Length; level < quadKey.Length; level++)
                {
                    foreach (var digit in "0123".Where(d => d != quadKey[level]))
                    {
                        _quadKeys.Add(quadKey.Substring(0, level) + digit);
                    }
                }
            }
        }

        /// <summary>
        /// The area's tiles that meet the rectangle (West greater than East spans the date line).
        /// </summary>
        public List<LocationRect> GetTiles(double south, double west, double north, double east)
        {
            var rect = new LocationRect(north, west, south, east);
            return _quadKeys.Select(GetRect).Where(tile => tile.IsIntersect(rect)).ToList();
        }

        public bool IntersectsRect(double south, double west, double north, double east)
        {
            return GetTiles(south, west, north, east).Count > 0;
        }

        private string FindFilledAncestor(string quadKey)
        {
            return _quadKeys.FirstOrDefault(q => quadKey.StartsWith(q, StringComparison.Ordinal));
        }

        private static string GetQuadKey(Location location, double zoomLevel)
        {
            var level = Math.Max(1, Math.Min(MaxLevel, (int)Math.Floor(zoomLevel)));
            var tiles = 1 << level;
            var x = Math.Max(0, Math.Min(tiles - 1, (int)Math.Floor((location.Longitude + 180) / 360 * tiles)));
            var y = Math.Max(0, Math.Min(tiles - 1, (int)Math.Floor((180 - MercatorTransform.LatitudeToY(location.Latitude)) / 360 * tiles)));
            return TileSource.GetQuadKey(x, y, level);
        }

        private static LocationRect GetRect(string quadKey)
        {
            int x = 0, y = 0;
            foreach (var digit in quadKey)
            {
                x = 2 * x + (digit - '0') % 2;
                y = 2 * y + (digit - '0') / 2;
            }

            return MercatorTransform.GetTileRect(x, y, quadKey.Length);
        }
    }
}
