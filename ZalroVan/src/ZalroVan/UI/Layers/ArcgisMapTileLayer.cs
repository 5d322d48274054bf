/*
 * Layer whose assigned tile source is always wrapped in an ArcgisMapTileSource, so tiles come from
 * ArcGIS at low zoom and from the assigned source at higher zoom. It starts in road mode with four
 * parallel downloads.
 */
using System.Windows;
using MapControl;

namespace ZalroVan.UI.Layers
{
    internal class ArcgisMapTileLayer : BingMapsTileLayer
    {
        static ArcgisMapTileLayer()
        {
            TileLayer.TileSourceProperty.OverrideMetadata(typeof(ArcgisMapTileLayer), new PropertyMetadata(null, null,
                                                                                                           CoerceValueCallback));
        }

        public ArcgisMapTileLayer()
        {
            Mode = MapMode.Road;
            MaxParallelDownloads = 4;
        }

        private static object CoerceValueCallback(DependencyObject d, object baseValue)
        {
            if (d == null)
                return null;

            // A source that is already wrapped is returned unchanged, so coercing again does not
            // nest wrappers.
            if (baseValue is ArcgisMapTileSource)
                return baseValue;
            return new ArcgisMapTileSource(baseValue as TileSource);
        }
    }
}
