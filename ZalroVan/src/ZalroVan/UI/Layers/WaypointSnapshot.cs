using System.Windows;
using MapControl;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// What an editing layer last drew for one waypoint, so that it redraws only the waypoints
    /// that changed.
    /// </summary>
    internal class WaypointSnapshot
    {
        public Location Position { get; set; }

        public bool IsSelected { get; set; }

        public bool IsNearby { get; set; }

        public bool IsVisible { get; set; }

        public UIElement UiElement { get; set; }
    }
}
