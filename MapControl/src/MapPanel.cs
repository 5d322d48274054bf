using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MapControl
{
    /// <summary>
    /// A panel on the map. Children with a Location (SetLocation) are placed at the location's
    /// viewport point, aligned to it by their HorizontalAlignment and VerticalAlignment (Left and
    /// Top, or Stretch, put their origin on the point); other children fill the panel.
    /// </summary>
    public class MapPanel : Panel
    {
        public static readonly DependencyProperty LocationProperty = DependencyProperty.RegisterAttached(
            "Location", typeof(Location), typeof(MapPanel),
            new PropertyMetadata(null, (o, e) => (VisualTreeHelper.GetParent(o) as MapPanel)?.InvalidateArrange()));

        private MapBase _parentMap;

        /// <summary>
        /// The map this panel belongs to. It is filled in when the panel is added to a map or to
        /// another panel on a map, and may be set directly.
        /// </summary>
        public MapBase ParentMap
        {
            get { return _parentMap; }
            set
            {
                if (_parentMap != null)
                    _parentMap.ViewportChanged -= OnParentMapViewportChanged;

                _parentMap = value;

                if (_parentMap != null)
                    _parentMap.ViewportChanged += OnParentMapViewportChanged;
            }
        }

        public static void SetLocation(UIElement element, Location location)
        {
            element.SetValue(LocationProperty, location);
        }

        /// <summary>
        /// Called after each change of the parent map's center, zoom or size: located children
        /// move and map shapes take their new viewport coordinates.
        /// </summary>
        protected virtual void OnViewportChanged()
        {
            foreach (UIElement child in InternalChildren)
            {
                (child as MapShape)?.UpdateGeometry();
            }

            InvalidateArrange();
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            var parent = VisualTreeHelper.GetParent(this);
            var map = parent as MapBase ?? (parent as MapPanel)?.ParentMap;
            if (map != null && !(this is MapBase))
                ParentMap = map;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);

            foreach (UIElement child in InternalChildren)
            {
                child.Measure(child.GetValue(LocationProperty) != null ? infinite : availableSize);
            }

            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                            double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                var location = (Location)child.GetValue(LocationProperty);

                if (location == null || ParentMap == null)
                {
                    child.Arrange(new Rect(finalSize));
                    continue;
                }

                var point = ParentMap.LocationToViewportPoint(location);
                var size = child.DesiredSize;
                var element = child as FrameworkElement;

                if (element != null)
                {
                    if (element.HorizontalAlignment == HorizontalAlignment.Center)
                        point.X -= size.Width / 2;
                    else if (element.HorizontalAlignment == HorizontalAlignment.Right)
                        point.X -= size.Width;

                    if (element.VerticalAlignment == VerticalAlignment.Center)
                        point.Y -= size.Height / 2;
                    else if (element.VerticalAlignment == VerticalAlignment.Bottom)
                        point.Y -= size.Height;
                }

                child.Arrange(new Rect(point, size));
            }

            return finalSize;
        }

        private void OnParentMapViewportChanged(object sender, EventArgs e)
        {
            OnViewportChanged();
        }
    }
}
