using System;
using System.Windows.Input;
using System.Windows.Media;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The ordering tab's selection tool (DataContext: the VesselOrderingSubViewModel of the
    /// selected vessel): while IsSelectingRectangle is set, a drag with the left button draws a
    /// rectangle on the map instead of panning it, and the rectangle is handed to
    /// AddProductsInRectangleCommand when the button is released.
    /// </summary>
    internal class OrderingSelectionMapLayer : MapLayer
    {
        private readonly MapPolygon _rectangle = new MapPolygon { StrokeThickness = 2, IsHitTestVisible = false };
        private VesselOrderingSubViewModel _viewModel;
        private MapBase _map;
        private Location _start;

        public OrderingSelectionMapLayer()
        {
            IsHitTestVisible = false;
            DataContextChanged += (sender, args) => _viewModel = DataContext as VesselOrderingSubViewModel;
        }

        protected override void OnViewportChanged()
        {
            base.OnViewportChanged();
            if (_map != ParentMap && ParentMap != null)
            {
                // The press is taken before the map's own handler, which would capture the mouse
                // and pan the map.
                _map = ParentMap;
                _map.PreviewMouseLeftButtonDown += OnMapMouseLeftButtonDown;
                _map.PreviewMouseMove += OnMapMouseMove;
                _map.PreviewMouseLeftButtonUp += OnMapMouseLeftButtonUp;
            }
        }

        private void OnMapMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel == null || !_viewModel.IsSelectingRectangle || !_map.CaptureMouse())
                return;

            _start = _map.ViewportPointToLocation(e.GetPosition(_map));
            e.Handled = true;
        }

        private void OnMapMouseMove(object sender, MouseEventArgs e)
        {
            if (_start == null)
                return;

            var end = _map.ViewportPointToLocation(e.GetPosition(_map));
            var color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.OrderingSelectionTool);
            _rectangle.Stroke = new SolidColorBrush(color);
            _rectangle.Fill = new SolidColorBrush(Color.FromArgb(0x30, color.R, color.G, color.B));
            _rectangle.ExteriorRing = new[] { _start, new Location(_start.Latitude, end.Longitude), end, new Location(end.Latitude, _start.Longitude) };
            if (Children.Count == 0)
                Children.Add(_rectangle);
        }

        private void OnMapMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_start == null)
                return;

            var end = _map.ViewportPointToLocation(e.GetPosition(_map));
            // The map's longitudes run on past ±180° where it wraps; the rectangle's are brought
            // back, its west side then lying east of its east side across the date line.
            var rect = new LocationRect(Math.Max(_start.Latitude, end.Latitude),
                GeoTools.MapLongitudeTo180_180(Math.Min(_start.Longitude, end.Longitude)),
                Math.Min(_start.Latitude, end.Latitude),
                GeoTools.MapLongitudeTo180_180(Math.Max(_start.Longitude, end.Longitude)));
            _start = null;
            Children.Clear();
            _map.ReleaseMouseCapture();
            e.Handled = true;
            _viewModel.AddProductsInRectangleCommand.Execute(rect);
        }
    }
}
