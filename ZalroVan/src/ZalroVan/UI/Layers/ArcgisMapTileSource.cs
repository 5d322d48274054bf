/*
 * Picks a tile server by zoom level. Levels up to 10 use the ArcGIS ocean base template. Higher
 * levels use the wrapped source, or a built-in Bing address keyed by quadkey when there is none.
 */
using System;
using System.Configuration;
using MapControl;
using MapControl.Caching;

namespace ZalroVan.UI.Layers
{
    public class ArcgisMapTileSource : TileSource
    {
        private readonly TileSource _bingTileSource;

        /// <summary>
        /// The arguments are x, y and zoom, but the path wants zoom/row/column, hence {2}/{1}/{0}.
        /// For example, x=3, y=5, zoom=4 gives .../tile/4/5/3. The appSettings ArcgisOceanTileAddress
        /// may name another server.
        /// </summary>
        private static readonly string ArcgisChartLink = ConfigurationManager.AppSettings["ArcgisOceanTileAddress"] ??
            "http://services.arcgisonline.com/ArcGIS/rest/services/Ocean/World_Ocean_Base/MapServer/tile/{2}/{1}/{0}";

        public ArcgisMapTileSource(TileSource bingTileSource)
        {
            _bingTileSource = bingTileSource;
        }

        public override Uri GetUri(int x, int y, int zoomLevel)
        {
            // Zoom 10 still goes to ArcGIS. From 11 up, for example zoom 12, the URI comes from
            // CreateBingMapUri.
            if (zoomLevel > 10)
                return CreateBingMapUri(x ,y, zoomLevel);
            return new Uri(string.Format(ArcgisChartLink, x, y, zoomLevel));
        }

        public override bool Equals(object obj)
        {
            var tileSource = obj as ArcgisMapTileSource;
            // Equality compares only UriFormat, ordinally. The wrapped source plays no part.
            return tileSource != null && string.CompareOrdinal(UriFormat, tileSource.UriFormat) == 0;
        }

        public override int GetHashCode()
        {
            return ArcgisChartLink.GetHashCode();
        }

        private Uri CreateBingMapUri(int x, int y, int zoomLevel)
        {
            // The wrapped source is null when the layer was given null or a non-TileSource. In
            // that case x, y and zoom become a quadkey for the fallback address.
            if (_bingTileSource == null)
            {
                return new Uri(string.Format("http://ak.dynamic.t0.tiles.virtualearth.net/comp/ch/{0}?mkt=en-us&it=G,VE,BX,L,LA",
                                            BL.Tile.TileXYToQuadKey(x, y, zoomLevel)));
            }

            return _bingTileSource.GetUri(x, y, zoomLevel);
        }
    }
}
