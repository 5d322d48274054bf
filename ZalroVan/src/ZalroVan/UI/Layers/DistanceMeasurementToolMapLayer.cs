using System.Collections.Generic;
using System.Linq;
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
    /// The distance measurement tool: each click on the map adds a point to a line of rhumb-line
    /// legs; every point shows the distance run from the first one, and the leg from the last point
    /// to the mouse shows the total so far. ContingencyToolsManager finds the layer among the map's
    /// children and runs it while ContingencyToolsState.IsMessurementToolOn is set.
    /// </summary>
    public class DistanceMeasurementToolMapLayer : MapToolLayer
    {
        private readonly List<Location> _points = new List<Location>();
        private readonly MapPolyline _legs = new MapPolyline { StrokeThickness = 2, IsHitTestVisible = false };
        private readonly MapPolyline _nextLeg = new MapPolyline { StrokeThickness = 1, StrokeDashArray = new DoubleCollection { 4, 2 }, IsHitTestVisible = false };
        private readonly TextBlock _nextLegLabel = new TextBlock { Margin = new Thickness(10, 0, 0, 0), FontWeight = FontWeights.SemiBold, IsHitTestVisible = false };
        private double _distance;

        /// <summary>
        /// Starts a new measurement: the next click on the map sets its first point.
        /// </summary>
        public void StartMeasuring()
        {
            StopMeasuring();
            if (!StartFollowingMouse())
                return;

            Children.Add(_legs);
            Children.Add(_nextLeg);
            Children.Add(_nextLegLabel);
        }

        /// <summary>
        /// Ends the tool: the map's clicks are no longer taken and the measurement leaves the map.
        /// </summary>
        public void StopMeasuring()
        {
            StopFollowingMouse();
            _points.Clear();
            _distance = 0;
            _legs.Locations = null;
            _nextLeg.Locations = null;
            Children.Clear();
        }

        protected override void OnMapClick(Location location)
        {
            if (_points.Count > 0)
                _distance += GeoTools.GetRhumbDistance(_points[_points.Count - 1], location);
            _points.Add(location);

            var colorTable = CurrentConfiguration.Instance.ColorTable;
            var point = new Ellipse
            {
                Width = 7, Height = 7, IsHitTestVisible = false,
                Fill = new SolidColorBrush(colorTable.GetColor(FeatureType.DistMeasurementToolSecond)),
                HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center
            };
            MapPanel.SetLocation(point, location);
            Children.Add(point);

            var label = new TextBlock
            {
                Text = FormatDistance(_distance), IsHitTestVisible = false,
                Foreground = new SolidColorBrush(colorTable.GetColor(FeatureType.DistMeasurementToolThird)),
                Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Bottom
            };
            MapPanel.SetLocation(label, location);
            Children.Add(label);

            _legs.Stroke = new SolidColorBrush(colorTable.GetColor(FeatureType.DistMeasurementToolFirst));
            _legs.Locations = _points.ToList();
        }

        protected override void OnMapMouseMove(Location location)
        {
            if (_points.Count == 0)
                return;

            var last = _points[_points.Count - 1];
            var leg = GeoTools.GetRhumbDistance(last, location);
            var colorTable = CurrentConfiguration.Instance.ColorTable;

            _nextLeg.Stroke = new SolidColorBrush(colorTable.GetColor(FeatureType.DistMeasurementToolFirst));
            _nextLeg.Locations = new[] { last, location };
            _nextLegLabel.Foreground = new SolidColorBrush(colorTable.GetColor(FeatureType.DistMeasurementToolThird));
            _nextLegLabel.Text = string.Format("{0} (leg {1})", FormatDistance(_distance + leg), FormatDistance(leg));
            MapPanel.SetLocation(_nextLegLabel, location);
        }

        private static string FormatDistance(double meters)
        {
            return string.Format("{0:0.00} NM", GeoTools.MetersToNm(meters));
        }
    }
}
