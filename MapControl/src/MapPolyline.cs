/*
 * An open line through Locations. Each assignment rebuilds the MapShape geometry, and IsClosed
 * false leaves the single figure open and unfilled.
 */
using System.Collections.Generic;
using System.Linq;

namespace MapControl
{
    public class MapPolyline : MapShape
    {
        private IEnumerable<Location> _locations;

        public IEnumerable<Location> Locations
        {
            get { return _locations; }
            set
            {
                _locations = value;
                UpdateGeometry();
            }
        }

        protected override IEnumerable<IEnumerable<Location>> Rings
        {
            // A null Locations gives one null ring, which MapShape skips, so nothing is drawn.
            get { return new[] { Locations }; }
        }

        protected override bool IsClosed
        {
            get { return false; }
        }
    }
}
