using System;
using System.Configuration;

namespace MapControl
{
    /// <summary>
    /// Navionics chart tiles from the appSettings NavionicsTileUri ({x}, {y}, {z}). Tiles that lie
    /// within the restricted area (German waters) are left out unless IsShowRestrictedTiles is set.
    /// </summary>
    public class NavionicsMapsTileSource : TileSource
    {
        private static readonly LocationRect RestrictedArea = new LocationRect(55.1, 5.8, 53.2, 14.5);

        public NavionicsMapsTileSource()
            : base(ConfigurationManager.AppSettings["NavionicsTileUri"] ?? "https://tiles.navionics.example/{z}/{x}/{y}.png")
        {
        }

        public static bool IsShowRestrictedTiles { get; set; }

        public override Uri GetUri(int x, int y, int zoomLevel)
        {
            if (!IsShowRestrictedTiles && RestrictedArea.IsContain(MercatorTransform.GetTileRect(x, y, zoomLevel)))
                return null;

            return base.GetUri(x, y, zoomLevel);
        }
    }
}
