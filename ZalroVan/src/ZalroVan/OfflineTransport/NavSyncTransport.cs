using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Microsoft.SqlServer.Types;
using ZalroVan.Auxiliary;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.BL.Routes;
using ZalroVan.PortalService;
using ZalroVan.UI.Layers;
using Product = ProductCatalog.Product;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// What the offline transports share with NavSync, the program that fills the NavStick: the
    /// serial number of the stick, and the ENC cells that a corridor around routes crosses in the
    /// chart catalog.
    /// </summary>
    internal static class NavSyncTransport
    {
        /// <summary>
        /// The serial number is the part after the last backslash of the second-to-last '&amp;'
        /// part of the PNPDeviceID of a USB disk, for example
        /// USBSTOR\CISCO__FLASH_DRIVES\8&amp;23C53A39&amp;0&amp;1520070320785306293851&amp;0. Null when the
        /// disk is no USB storage device.
        /// </summary>
        public static string ExtractSerialNumber(ManagementBaseObject disk)
        {
            var pnpDeviceId = disk["PNPDeviceID"] as string;
            if (pnpDeviceId == null || !pnpDeviceId.StartsWith("USBSTOR"))
            {
                return null;
            }

            var parts = pnpDeviceId.Split('&');
            if (parts.Length < 2)
            {
                return null;
            }

            var parts2 = parts[parts.Length - 2].Split('\\');
            return parts2.Length < 2 ? null : parts2[parts2.Length - 1];
        }

        /// <summary>
        /// The ENC products of the database whose coverage lies within half the corridor width
        /// (nautical miles) of a route, each once. Cancelled products are left out, and so are
        /// products available for PAYS when the vessel prefers PAYS.
        /// </summary>
        public static List<Product> GetProductsForRoutes(List<IRoute> routes, EncDatabase encDatabase, bool preferPays, double corridorWidth, out string errorMessage)
        {
            var geoIndexedCatalog = ChartCatalogManager.Instance.ChartCatalog?.GeoIndexedCatalog;
            if (geoIndexedCatalog == null)
            {
                errorMessage = "Chart catalog is not loaded";
                return null;
            }

            errorMessage = null;
            var halfWidth = corridorWidth / 2;
            var result = new List<Product>();
            foreach (var route in routes.Where(r => r.Waypoints != null && 0 < r.Waypoints.Count))
            {
                var corridor = GetRouteGeography(route).STBuffer(halfWidth * 1852);
                var bounding = RouteUtils.CalculateRouteBounding(route);
                var latPadding = halfWidth / 60;
                var lonPadding = latPadding / Math.Max(0.1, Math.Cos(GeoTools.DegToRad(Math.Max(Math.Abs(bounding.North), Math.Abs(bounding.South)))));

                var candidates = geoIndexedCatalog.GetProductsInGeoRect("ENC", encDatabase.ToString(),
                    bounding.South - latPadding, bounding.West - lonPadding, bounding.North + latPadding, bounding.East + lonPadding);
                foreach (var candidate in candidates)
                {
                    var product = candidate.Product;
                    if (product.IsFlagSet(Product.KnownFlags.IsCancelled.ToString()).GetValueOrDefault()
                        || (preferPays && BasicProductCatalogFilter.IsPaysProduct(product))
                        || result.Any(p => p.ProductKey == product.ProductKey))
                    {
                        continue;
                    }

                    var coverage = SqlGeoUtils.GetProductGeography(candidate);
                    if (coverage != null && coverage.STIntersects(corridor).IsTrue)
                    {
                        result.Add(product);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The group of the product (ENC) is the product type of a cell on a route.
        /// </summary>
        public static string GetProductTypeByProductKey(Product.Key productKey)
        {
            return productKey.ProductGroupCode;
        }

        /// <summary>
        /// The route as a line: great circle legs as they are, rhumb line legs through points 50
        /// nautical miles apart. A route of one waypoint is that point.
        /// </summary>
        private static SqlGeography GetRouteGeography(IRoute route)
        {
            var waypoints = route.Waypoints;
            var builder = new SqlGeographyBuilder();
            builder.SetSrid(4326);
            if (waypoints.Count == 1)
            {
                builder.BeginGeography(OpenGisGeographyType.Point);
                builder.BeginFigure(waypoints[0].Position.Latitude, waypoints[0].Position.Longitude);
                builder.EndFigure();
                builder.EndGeography();
                return builder.ConstructedGeography;
            }

            builder.BeginGeography(OpenGisGeographyType.LineString);
            builder.BeginFigure(waypoints[0].Position.Latitude, waypoints[0].Position.Longitude);
            for (var i = 1; i < waypoints.Count; i++)
            {
                if (!waypoints[i - 1].IsGreatCircle)
                {
                    // A short leg comes back as its two ends, a long one as the points between.
                    foreach (var location in GeoTools.GenerateRhumbline(waypoints[i - 1].Position, waypoints[i].Position)
                                 .Where(l => l != waypoints[i - 1].Position && l != waypoints[i].Position))
                    {
                        builder.AddLine(location.Latitude, location.Longitude);
                    }
                }
                builder.AddLine(waypoints[i].Position.Latitude, waypoints[i].Position.Longitude);
            }
            builder.EndFigure();
            builder.EndGeography();
            return builder.ConstructedGeography;
        }
    }
}
