using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MapControl;
using ZalroVan.Configurations;
using GeoTools = ZalroVan.Auxiliary.GeoTools;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The electronic range and bearing line: a click on the map sets its origin, the line and the
    /// range ring then follow the mouse with the rhumb-line bearing and range, and a second click
    /// fixes the end. ContingencyToolsManager finds the layer among the map's children and runs it
    /// while ContingencyToolsState.IsErblOn is set.
    /// </summary>
    public class ErblMapLayer : MapToolLayer
    {
        private const int RingPointsCount = 90;

        private readonly MapPolyline _vector = new MapPolyline { StrokeThickness = 2, IsHitTestVisible = false };
        private readonly MapPolyline _ring = new MapPolyline { StrokeThickness = 1, IsHitTestVisible = false };
        private readonly Ellipse _originMarker = new Ellipse
        {
            Width = 8, Height = 8, StrokeThickness = 2, IsHitTestVisible = false,
            HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center
        };
        private readonly TextBlock _label = new TextBlock { Margin = new Thickness(10, 0, 0, 0), FontWeight = FontWeights.SemiBold, IsHitTestVisible = false };

        private Location _origin;

        /// <summary>
        /// Starts a new ERBL: the next click on the map sets its origin.
        /// </summary>
        public void CreateNew()
        {
            StopEditing();
            StartFollowingMouse();
        }

        /// <summary>
        /// Ends the tool: the map's clicks are no longer taken and the ERBL leaves the map.
        /// </summary>
        public void StopEditing()
        {
            StopFollowingMouse();
            _origin = null;
            Children.Clear();
        }

        protected override void OnMapClick(Location location)
        {
            if (_origin == null)
            {
                _origin = location;
                Draw(location);
                return;
            }

            // The second click fixes the end; the ERBL stays until the tool is switched off or a
            // new one is started.
            Draw(location);
            StopFollowingMouse();
        }

        protected override void OnMapMouseMove(Location location)
        {
            if (_origin != null)
                Draw(location);
        }

        private void Draw(Location end)
        {
            var colorTable = CurrentConfiguration.Instance.ColorTable;
            var referenceBrush = new SolidColorBrush(colorTable.GetColor(FeatureType.ErblReference));
            var vectorBrush = new SolidColorBrush(colorTable.GetColor(FeatureType.ErblVector));

            if (Children.Count == 0)
            {
                Children.Add(_ring);
                Children.Add(_vector);
                Children.Add(_originMarker);
                Children.Add(_label);
            }

            var range = GeoTools.GetRhumbDistance(_origin, end);
            var bearing = GeoTools.MapLongitudeTo0_360(GeoTools.GetRhumbBearing(_origin, end));

            // A rhumb line is straight on the Mercator map, so its two ends draw it.
            _vector.Stroke = vectorBrush;
            _vector.Locations = new[] { _origin, end };

            // The range ring is left out where it would reach past the Mercator map's latitudes.
            List<Location> ring = null;
            if (range > 0 && GeoTools.IsCircleValid(_origin, range))
            {
                LocationRect ringBounding;
                ring = GeoTools.GenerateCircle(_origin, range, RingPointsCount, out ringBounding);
                ring.Add(ring[0]);
            }
            _ring.Stroke = referenceBrush;
            _ring.Locations = ring;

            _originMarker.Stroke = referenceBrush;
            MapPanel.SetLocation(_originMarker, _origin);

            _label.Foreground = vectorBrush;
            _label.Text = string.Format("{0:000.0}°  {1:0.00} NM", bearing, GeoTools.MetersToNm(range));
            MapPanel.SetLocation(_label, end);
        }
    }
}
