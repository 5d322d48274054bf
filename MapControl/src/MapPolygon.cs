/*
 * A filled polygon for a MapShape. Setting either ring stores it and rebuilds the geometry at
 * once. Rings yields the exterior ring first and then the interior rings, and IsClosed makes every
 * figure closed and filled. With MapShape's EvenOdd fill rule, interior rings inside the exterior
 * show as holes.
 */
using System.Collections.Generic;
using System.Linq;

namespace MapControl
{
    /// <summary>
    /// A filled polygon; the interior rings are holes.
    /// </summary>
    public class MapPolygon : MapShape
    {
        private IEnumerable<Location> _exteriorRing;
        private IEnumerable<IEnumerable<Location>> _interiorRings;

        public IEnumerable<Location> ExteriorRing
        {
            get { return _exteriorRing; }
            set
            {
                _exteriorRing = value;
                UpdateGeometry();
            }
        }

        public IEnumerable<IEnumerable<Location>> InteriorRings
        {
            get { return _interiorRings; }
            set
            {
                _interiorRings = value;
                UpdateGeometry();
            }
        }

        protected override IEnumerable<IEnumerable<Location>> Rings
        {
            // A null InteriorRings counts as none. A null ExteriorRing is still yielded, and
            // MapShape skips null rings.
            get { return new[] { ExteriorRing }.Concat(InteriorRings ?? Enumerable.Empty<IEnumerable<Location>>()); }
        }

        protected override bool IsClosed
        {
            get { return true; }
        }
    }
}
