using System.Windows;
using System.Windows.Media;
using MapControl;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The map's state for one drawing of a layer's picture: the picture is drawn for this view
    /// on a background thread and later moved to the current view.
    /// </summary>
    internal class DrawArgumentsBase
    {
        public MapTransform MapTransform { get; set; }
        public MatrixTransform ViewportTransform { get; set; }
        public LocationRect MapBounding { get; set; }
        public Location MapCenter { get; set; }
        public Size MapSize { get; set; }
        public double MapZoom { get; set; }
    }
}
