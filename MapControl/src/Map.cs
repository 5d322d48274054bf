using System;
using System.Windows;
using System.Windows.Input;

namespace MapControl
{
    /// <summary>
    /// The map with mouse input: dragging with the left button pans, the wheel zooms about the
    /// mouse position, and a press and release without dragging raises MouseLeftButtonClick.
    /// </summary>
    public class Map : MapBase
    {
        /// <summary>
        /// A press that moves less than this many pixels is a click, not a drag.
        /// </summary>
        private const double DragThreshold = 3;

        private Point? _mousePosition;
        private bool _isDragging;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (CaptureMouse())
            {
                _mousePosition = e.GetPosition(this);
                _isDragging = false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!_mousePosition.HasValue)
                return;

            var position = e.GetPosition(this);
            var offset = position - _mousePosition.Value;
            if (!_isDragging && offset.Length < DragThreshold)
                return;

            _isDragging = true;
            _mousePosition = position;

            // The point that was under the mouse moves with it; the center longitude is kept
            // within -180..180 however far the map is dragged round.
            var center = ViewportPointToLocation(new Point(RenderSize.Width / 2 - offset.X, RenderSize.Height / 2 - offset.Y));
            center.Longitude = GeoTools.MapLongitudeTo180_180(center.Longitude);
            Center = center;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (!_mousePosition.HasValue)
                return;

            var isClick = !_isDragging;
            ReleaseMouseCapture();

            if (isClick)
                OnMouseLeftButtonClick(e);
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            _mousePosition = null;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            // One wheel notch (120) is one zoom level; the location under the mouse stays there.
            var position = e.GetPosition(this);
            var location = ViewportPointToLocation(position);
            var zoomLevel = Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, ZoomLevel + e.Delta / 120.0));
            var scale = 256 * Math.Pow(2, zoomLevel) / 360;
            var point = MapTransform.Transform(location);
            var center = MapTransform.Transform(new Point(point.X - (position.X - RenderSize.Width / 2) / scale,
                                                          point.Y + (position.Y - RenderSize.Height / 2) / scale));
            center.Longitude = GeoTools.MapLongitudeTo180_180(center.Longitude);
            SetViewport(center, zoomLevel);
            e.Handled = true;
        }
    }
}
