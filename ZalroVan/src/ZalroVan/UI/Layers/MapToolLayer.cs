using System.Windows.Input;
using MapControl;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// A navigation tool on the map: while it follows the mouse it takes the clicks and mouse
    /// moves of the map it was started on, as locations.
    /// </summary>
    public abstract class MapToolLayer : MapLayer
    {
        private MapBase _followedMap;

        /// <summary>
        /// Takes the clicks and mouse moves of the map the layer is on; false when it is on none.
        /// </summary>
        protected bool StartFollowingMouse()
        {
            _followedMap = ParentMap;
            if (_followedMap == null)
                return false;

            _followedMap.MouseLeftButtonClick += OnFollowedMapClick;
            _followedMap.MouseMove += OnFollowedMapMouseMove;
            return true;
        }

        protected void StopFollowingMouse()
        {
            if (_followedMap == null)
                return;

            _followedMap.MouseLeftButtonClick -= OnFollowedMapClick;
            _followedMap.MouseMove -= OnFollowedMapMouseMove;
            _followedMap = null;
        }

        protected abstract void OnMapClick(Location location);

        protected abstract void OnMapMouseMove(Location location);

        private void OnFollowedMapClick(object sender, MouseButtonEventArgs e)
        {
            OnMapClick(_followedMap.ViewportPointToLocation(e.GetPosition(_followedMap)));
        }

        private void OnFollowedMapMouseMove(object sender, MouseEventArgs e)
        {
            OnMapMouseMove(_followedMap.ViewportPointToLocation(e.GetPosition(_followedMap)));
        }
    }
}
