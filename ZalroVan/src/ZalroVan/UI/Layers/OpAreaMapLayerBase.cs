using System.ComponentModel;
using System.Windows.Input;
using MapControl;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The layer of an operational area (DataContext: its view model): while the area is edited
    /// the map's mouse moves and clicks go to the view model, and the layer is drawn again as the
    /// view model changes.
    /// </summary>
    internal abstract class OpAreaMapLayerBase<TViewModel> : MapLayer where TViewModel : class, IOpAreaEditor
    {
        protected TViewModel _viewModel;
        private MapBase _map;

        protected OpAreaMapLayerBase()
        {
            IsHitTestVisible = false;
            DataContextChanged += (sender, args) =>
            {
                if (_viewModel != null)
                    _viewModel.PropertyChanged -= OnViewModelChanged;
                _viewModel = DataContext as TViewModel;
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

        protected abstract void OnViewModelChanged(object sender, PropertyChangedEventArgs e);

        protected abstract void Redraw();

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
    }
}
