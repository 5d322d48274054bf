using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MapControl;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Base of the layers that edit a shape with the mouse. The map captures the mouse while its
    /// left button is down, so the layer handles the mouse events of its map; the redraw follows
    /// the map's viewport.
    /// </summary>
    internal abstract class EditingMapLayer : MapLayer
    {
        private MapBase _mouseSourceMap;

        protected EditingMapLayer()
        {
            Initialize();
        }

        protected enum Mode
        {
            None,
            MovingWaypoint
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void Reinitialize()
        {
        }

        protected virtual void Redraw()
        {
        }

        protected virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnMouseLeave(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        protected virtual void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        protected virtual void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        protected static IEnumerable<Location> CoordinatesToLocationCollection(IEnumerable<Location> coordinates)
        {
            return coordinates.ToList();
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            if (_mouseSourceMap == ParentMap)
            {
                return;
            }

            if (_mouseSourceMap != null)
            {
                _mouseSourceMap.MouseMove -= OnMouseMove;
                _mouseSourceMap.MouseLeave -= OnMouseLeave;
                _mouseSourceMap.MouseLeftButtonDown -= OnMouseLeftButtonDown;
                _mouseSourceMap.MouseLeftButtonUp -= OnMouseLeftButtonUp;
                _mouseSourceMap.MouseRightButtonDown -= OnMouseRightButtonDown;
            }

            _mouseSourceMap = ParentMap;

            if (_mouseSourceMap != null)
            {
                _mouseSourceMap.MouseMove += OnMouseMove;
                _mouseSourceMap.MouseLeave += OnMouseLeave;
                _mouseSourceMap.MouseLeftButtonDown += OnMouseLeftButtonDown;
                _mouseSourceMap.MouseLeftButtonUp += OnMouseLeftButtonUp;
                _mouseSourceMap.MouseRightButtonDown += OnMouseRightButtonDown;
            }
        }

        /// <summary>
        /// What the layer drew a leg of the shape with.
        /// </summary>
        protected class LegSnapshot
        {
            public Location PositionStart { get; set; }

            public Location PositionEnd { get; set; }

            /// <summary>
            /// The shifts of the copies drawn east and west of the antimeridian.
            /// </summary>
            public Tuple<double?, double?> CorrectCoordinatesParameters { get; set; }

            public List<UIElement> UiElements { get; } = new List<UIElement>();

            public bool AreParametersChanged(Tuple<double?, double?> correctCoordinatesParameters)
            {
                return !Equals(CorrectCoordinatesParameters, correctCoordinatesParameters);
            }
        }

        /// <summary>
        /// What the layer drew a point of the shape with.
        /// </summary>
        protected class WaypointSnapshot
        {
            public Location Position { get; set; }

            public UIElement UiElement { get; set; }

            public bool IsNearby { get; set; }

            public bool IsSelected { get; set; }

            public bool IsVisible { get; set; }
        }

        /// <summary>
        /// What the layer filled the shape's area with.
        /// </summary>
        protected class AreaSnapshot
        {
            public List<Location> Locations { get; set; }

            public Tuple<double?, double?> CorrectCoordinatesParameters { get; set; }

            public List<UIElement> UiElements { get; } = new List<UIElement>();

            public bool AreParametersChanged(Tuple<double?, double?> correctCoordinatesParameters)
            {
                return !Equals(CorrectCoordinatesParameters, correctCoordinatesParameters);
            }
        }

        /// <summary>
        /// The map's center and zoom at a redraw.
        /// </summary>
        protected class DrawParameters
        {
            public Location MapCenter { get; set; }

            public double ZoomLevel { get; set; }
        }
    }
}
