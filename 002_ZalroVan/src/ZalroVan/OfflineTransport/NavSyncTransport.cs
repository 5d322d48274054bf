using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using MapControl;
using ProductCatalog;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.BL.Routes;
using ZalroVan.PortalService;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// The NavStick's side of the offline transport: the stick's serial number, and the chart
    /// products that lie along routes, found in the chart catalog that the program holds.
    /// </summary>
    internal static class NavSyncTransport
    {
        private const string EncGroupCode = "ENC";

        /// <summary>
        /// The serial is the text after the last backslash of the second-to-last '&amp;' part of
        /// a USBSTOR device id (USBSTOR\DISK&amp;VEN_X&amp;PROD_Y&amp;REV_1\SERIAL&amp;0). Null when
        /// the drive is not a USB storage device.
        /// </summary>
        public static string ExtractSerialNumber(ManagementBaseObject physicalDrive)
        {
            var pnpDeviceId = physicalDrive["PNPDeviceID"] as string;
            if (pnpDeviceId == null || !pnpDeviceId.StartsWith("USBSTOR"))
                return null;

            var parts = pnpDeviceId.Split('&');
            if (parts.Length < 2)
                return null;

            var parts2 = parts[parts.Length - 2].Split('\\');
            return parts2.Length >= 2 ? parts2[parts2.Length - 1] : null;
        }

        /// <summary>
        /// The ENC products of the vessel's database whose coverage comes within corridorWidth
        /// nautical miles of a route leg. Each leg is walked in steps no longer than the corridor
        /// width. The PAYS preference doesn't change which cells lie on a route. Null, with a
        /// message, when the chart catalog is not loaded.
        /// </summary>
        public static List<Product> GetProductsForRoutes(List<IRoute> routes, EncDatabase encDatabase, bool preferPays, double corridorWidth, out string errorMessage)
        {
            errorMessage = null;
            var catalog = ChartCatalogManager.Instance.ChartCatalog?.GeoIndexedCatalog;
            if (catalog == null)
            {
                errorMessage = "The chart catalog is not loaded";
                return null;
            }

            var typeCode = encDatabase.ToString();
            var result = new List<Product>();
            foreach (var route in routes)
            {
                for (int i = 1; i < route.Waypoints.Count; i++)
                {
                    foreach (var location in LegLocations(route.Waypoints[i - 1].Position, route.Waypoints[i].Position, corridorWidth))
                    {
                        double latitudeSpan = corridorWidth / 60;
                        double longitudeSpan = latitudeSpan / Math.Max(Math.Cos(location.Latitude * Math.PI / 180), 0.01);
                        var rect = new LocationRect(location.Latitude + latitudeSpan, location.Longitude - longitudeSpan,
                            location.Latitude - latitudeSpan, location.Longitude + longitudeSpan);
                        foreach (var product in catalog.GetProductsInGeoRect(EncGroupCode, typeCode, rect.South, rect.West, rect.North, rect.East))
                        {
                            if (!product.Product.IsFlagSet(Product.KnownFlags.IsCancelled.ToString()).GetValueOrDefault()
                                && !result.Contains(product.Product))
                            {
                                result.Add(product.Product);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Products of the ENC group are ENC cells; others go by their group code.
        /// </summary>
        public static string GetProductTypeByProductKey(Product.Key productKey)
        {
            return productKey.ProductGroupCode;
        }

        private static IEnumerable<Location> LegLocations(Location from, Location to, double stepNm)
        {
            double lengthNm = GeoTools.MetersToNm(GeoTools.GetRhumbDistance(from, to));
            int steps = Math.Max(1, (int)Math.Ceiling(lengthNm / Math.Max(stepNm, 0.1)));
            double longitudeDelta = GeoTools.MapLongitudeTo180_180(to.Longitude - from.Longitude);
            for (int i = 0; i <= steps; i++)
            {
                yield return new Location(from.Latitude + (to.Latitude - from.Latitude) * i / steps,
                    GeoTools.MapLongitudeTo180_180(from.Longitude + longitudeDelta * i / steps));
            }
        }
    }
}
