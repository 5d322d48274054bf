using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MapControl
{
    /// <summary>
    /// A shape drawn through geographic locations, as a child of a MapPanel on a map. Its
    /// geometry is kept in viewport coordinates and is rebuilt in place when the viewport or the
    /// locations change.
    /// </summary>
    public abstract class MapShape : Shape
    {
        private readonly PathGeometry _geometry = new PathGeometry { FillRule = FillRule.EvenOdd };

        protected override Geometry DefiningGeometry
        {
            get { return _geometry; }
        }

        /// <summary>
        /// The rings of locations that make up the shape.
        /// </summary>
        protected abstract IEnumerable<IEnumerable<Location>> Rings { get; }

        /// <summary>
        /// Whether each ring is closed and filled.
        /// </summary>
        protected abstract bool IsClosed { get; }

        internal void UpdateGeometry()
        {
            _geometry.Figures.Clear();

            var map = (VisualTreeHelper.GetParent(this) as MapPanel)?.ParentMap;
            if (map == null)
                return;

            foreach (var ring in Rings.Where(r => r != null))
            {
                var points = ring.Select(map.LocationToViewportPoint).ToList();
                if (points.Count > 0)
                {
                    _geometry.Figures.Add(new PathFigure(points[0], new[] { new PolyLineSegment(points.Skip(1), true) }, IsClosed)
                    {
                        IsFilled = IsClosed
                    });
                }
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            UpdateGeometry();
        }
    }
}
