using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The chart operational area being edited (DataContext: the VesselOpAreaSubViewModel of the
    /// selected vessel): the map's mouse moves and clicks go to the view model, and the tile under
    /// the mouse is drawn in the colour of adding or of taking out. The area's tiles themselves
    /// show through the chart catalog, clipped to the area.
    /// </summary>
    internal class OpAreaMapLayer : MapLayer
    {
        private VesselOpAreaSubViewModel _viewModel;
        private MapBase _map;

        public OpAreaMapLayer()
        {
            IsHitTestVisible = false;
            DataContextChanged += (sender, args) =>
            {
                if (_viewModel != null)
                    _viewModel.PropertyChanged -= OnViewModelChanged;
                _viewModel = DataContext as VesselOpAreaSubViewModel;
                if (_viewModel != null)
                    _viewModel.PropertyChanged += OnViewModelChanged;
                Redraw();
            };
        }

        protected override void OnViewportChanged()
        {
            base.OnViewportChanged();
            if (_map != ParentMap && ParentMap != null)
            {
                _map = ParentMap;
                _map.MouseMove += OnMapMouseMove;
                _map.MouseLeftButtonClick += OnMapMouseLeftButtonClick;
            }
        }

        private void OnMapMouseMove(object sender, MouseEventArgs e)
        {
            if (_viewModel == null || !_viewModel.IsEditing)
                return;

            _viewModel.ZoomLevel = _map.ZoomLevel;
            _viewModel.MousePosition = _map.ViewportPointToLocation(e.GetPosition(_map));
        }

        private void OnMapMouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel != null && _viewModel.IsEditing)
                _viewModel.MouseLeftButtonClickCommand.Execute(_map.ViewportPointToLocation(e.GetPosition(_map)));
        }

        private void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Cursor")
                Dispatcher.BeginInvoke(new Action(Redraw));
        }

        private void Redraw()
        {
            Children.Clear();
            var cursor = _viewModel?.Cursor;
            if (cursor == null)
                return;

            var color = CurrentConfiguration.Instance.ColorTable.GetColor(cursor.IsAdd ? FeatureType.TileCursorAdd : FeatureType.TileCursorRemove);
            var rect = cursor.GeoRect;
            Children.Add(new MapPolygon
            {
                ExteriorRing = new[] { rect.Northwest, rect.Northeast, rect.Southeast, rect.Southwest },
                Fill = new SolidColorBrush(Color.FromArgb(0x60, color.R, color.G, color.B)),
                Stroke = new SolidColorBrush(color),
                StrokeThickness = 1
            });
        }
    }
}
