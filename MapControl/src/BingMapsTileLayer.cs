using System.Configuration;

namespace MapControl
{
    /// <summary>
    /// The Bing Maps base map in one of its styles. The tile addresses are the appSettings
    /// BingMapsRoadTileUri, BingMapsAerialTileUri and BingMapsAerialWithLabelsTileUri ({q} for
    /// the quadkey), with the public tile servers as defaults.
    /// </summary>
    public class BingMapsTileLayer : TileLayer
    {
        public enum MapMode
        {
            Road,
            Aerial,
            AerialWithLabels
        }

        private MapMode _mode;

        public BingMapsTileLayer()
        {
            MaxZoomLevel = 19;
            Mode = MapMode.Road;
        }

        public MapMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                TileSource = new TileSource(ConfigurationManager.AppSettings["BingMaps" + value + "TileUri"] ?? GetDefaultUriFormat(value));
            }
        }

        private static string GetDefaultUriFormat(MapMode mode)
        {
            switch (mode)
            {
                case MapMode.Aerial:
                    return "http://ak.dynamic.t0.tiles.virtualearth.net/comp/ch/{q}?mkt=en-us&it=A";
                case MapMode.AerialWithLabels:
                    return "http://ak.dynamic.t0.tiles.virtualearth.net/comp/ch/{q}?mkt=en-us&it=A,G,L";
                default:
                    return "http://ak.dynamic.t0.tiles.virtualearth.net/comp/ch/{q}?mkt=en-us&it=G,VE,BX,L,LA";
            }
        }
    }
}
