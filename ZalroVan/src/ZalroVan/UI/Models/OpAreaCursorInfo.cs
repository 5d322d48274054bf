/*
 * Holds the map rectangle of the tile under the mouse and whether clicking it adds or removes that
 * tile.
 */
using MapControl;

namespace ZalroVan.UI.Models
{
    internal class OpAreaCursorInfo
    {
        public LocationRect GeoRect { get; set; }
        public bool IsAdd { get; set; }
    }
}
