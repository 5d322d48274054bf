/*
 * Base for the map layers; adds nothing to MapControl's MapPanel.
 */
using MapControl;

namespace ZalroVan.UI.Layers
{
    public class MapLayer : MapPanel
    {
        public MapLayer()
        {

        }
    }
}
