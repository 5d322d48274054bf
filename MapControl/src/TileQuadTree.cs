using System.Collections.Generic;
using System.Linq;

namespace MapControl
{
    /// <summary>
    /// A rectangle in degrees with the position of the item it bounds.
    /// </summary>
    public class GeoRect
    {
        public GeoRect(double south, double west, double north, double east, int index)
        {
            South = south;
            West = west;
            North = north;
            East = east;
            Index = index;
        }

        public double South { get; private set; }

        public double West { get; private set; }

        public double North { get; private set; }

        public double East { get; private set; }

        public int Index { get; private set; }
    }

    /// <summary>
    /// Finds the rectangles that meet an area. The globe is split into quarters, level by level,
    /// and each rectangle is kept in the smallest cell that holds it; a rectangle across the date
    /// line (West greater than East) is kept as its two halves.
    /// </summary>
    public class TileQuadTree
    {
        private const int MaxDepth = 8;

        private readonly Node _root = new Node(-90, -180, 90, 180);

        /// <summary>
        /// The list may hold nulls, which are left out.
        /// </summary>
        public TileQuadTree(List<GeoRect> rects)
        {
            foreach (var rect in rects.Where(r => r != null))
            {
                if (rect.West <= rect.East)
                {
                    _root.Add(rect, rect.West, rect.East, 0);
                }
                else
                {
                    _root.Add(rect, rect.West, 180, 0);
                    _root.Add(rect, -180, rect.East, 0);
                }
            }
        }

        /// <summary>
        /// The indexes, in ascending order, of the rectangles that meet the area; its longitudes
        /// may lie outside -180..180 or span the date line.
        /// </summary>
        public IEnumerable<int> GetIndexesInside(double minLat, double minLon, double maxLat, double maxLon)
        {
            var area = new LocationRect(maxLat, minLon, minLat, maxLon);
            double west = GeoTools.MapLongitudeTo180_180(minLon), east = GeoTools.MapLongitudeTo180_180(maxLon);
            var spans = area.Width >= 360 ? new[] { -180.0, 180.0 }
                      : west <= east ? new[] { west, east } : new[] { west, 180, -180, east };
            var candidates = new List<GeoRect>();
            _root.Collect(minLat, maxLat, spans, candidates);

            return candidates.Where(r => area.IsIntersect(new LocationRect(r.North, r.West, r.South, r.East)))
                             .Select(r => r.Index).Distinct().OrderBy(i => i).ToList();
        }

        private class Node
        {
            private readonly double _south, _west, _north, _east;
            private readonly List<GeoRect> _rects = new List<GeoRect>();
            private Node[] _children;

            public Node(double south, double west, double north, double east)
            {
                _south = south;
                _west = west;
                _north = north;
                _east = east;
            }

            public void Add(GeoRect rect, double west, double east, int depth)
            {
                if (depth < MaxDepth)
                {
                    if (_children == null)
                    {
                        double latitude = (_south + _north) / 2, longitude = (_west + _east) / 2;
                        _children = new[]
                        {
                            new Node(latitude, _west, _north, longitude), new Node(latitude, longitude, _north, _east),
                            new Node(_south, _west, latitude, longitude), new Node(_south, longitude, latitude, _east),
                        };
                    }

                    var child = _children.FirstOrDefault(c => c._south <= rect.South && rect.North <= c._north && c._west <= west && east <= c._east);
                    if (child != null)
                    {
                        child.Add(rect, west, east, depth + 1);
                        return;
                    }
                }

                _rects.Add(rect);
            }

            /// <summary>
            /// Gathers the rectangles of the cells that reach the latitudes minLat..maxLat and one
            /// of the longitude spans (pairs of west and east).
            /// </summary>
            public void Collect(double minLat, double maxLat, double[] spans, List<GeoRect> rects)
            {
                if (maxLat < _south || _north < minLat)
                    return;

                bool isReached = false;
                for (int i = 0; i < spans.Length; i += 2)
                {
                    isReached |= spans[i] <= _east && _west <= spans[i + 1];
                }

                if (!isReached)
                    return;

                rects.AddRange(_rects);
                if (_children != null)
                {
                    foreach (var child in _children)
                    {
                        child.Collect(minLat, maxLat, spans, rects);
                    }
                }
            }
        }
    }
}
