/*
 * Builds one SQL Server geography, in WGS84 (SRID 4326), from a chart product's coverage together
 * with the coverages of all its sub-products. Each polygon is emitted with its exterior ring and
 * any interior rings. Every ring edge is densified along a rhumb line, because SqlGeography joins
 * consecutive points by geodesic arcs. The result is passed through MakeValid. A product with no
 * coverage, or any failure while building, yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Types;
using static ZalroVan.BL.ChartCatalog.GeoIndexedChartCatalog;
using OpenGisGeographyType = Microsoft.SqlServer.Types.OpenGisGeographyType;

namespace ZalroVan.Auxiliary
{
    internal class SqlGeoUtils
    {
        public static SqlGeography GetProductGeography(GeoIndexedProduct product)
        {
            try
            {
                var coverages = new List<ProductCatalog.MultiPolygon>();
                // A null product or Product throws here, and the exception is turned into null by
                // the catch below.
                if (product.Product.Coverage != null)
                {
                    coverages.Add(product.Product.Coverage);
                }

                if (product.GeoIndexedSubProducts != null)
                {
                    foreach (var geoIndexedSubProduct in product.GeoIndexedSubProducts)
                    {
                        if (geoIndexedSubProduct.Product.Coverage != null)
                        {
                            coverages.Add(geoIndexedSubProduct.Product.Coverage);
                        }
                    }
                }

                // Returns null instead of an empty geometry collection when nothing has coverage.
                if (coverages.Count < 1)
                {
                    return null;
                }

                var sgb = new SqlGeographyBuilder();
                sgb.SetSrid(4326); // WGS84
                // The outer GeometryCollection stays open while every polygon is added, and is
                // closed once after the loops; Begin/End calls must stay paired.
                sgb.BeginGeography(OpenGisGeographyType.GeometryCollection);
                foreach (var coverage in coverages)
                {
                    foreach (var polygon in coverage.Polygons)
                    {
                        sgb.BeginGeography(OpenGisGeographyType.Polygon);
                        AddFigure(polygon.ExteriorRing.ToList(), sgb);
                        if (polygon.InteriorRings != null)
                        {
                            foreach (var interiorRing in polygon.InteriorRings)
                            {
                                AddFigure(interiorRing.ToList(), sgb);
                            }
                        }
                        sgb.EndGeography();
                    }
                }
                sgb.EndGeography();
                // MakeValid repairs geometry the builder accepted but SQL Server considers
                // invalid, such as overlapping polygons from several sub-products.
                return sgb.ConstructedGeography.MakeValid();
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        private static void AddFigure(List<MapControl.Location> locations, SqlGeographyBuilder builder)
        {
            if (locations == null || locations.Count < 1)
            {
                return;
            }
            // SqlGeographyBuilder takes latitude first, then longitude.
            builder.BeginFigure(locations[0].Latitude, locations[0].Longitude);
            for (var i = 1; i < locations.Count; i++)
            {
                // Intermediate points are generated 50 × 1852 apart along the rhumb line between
                // consecutive vertices. The vertex itself is then added explicitly.
                var intermediateCoords = GeoTools.GenerateRhumbline(locations[i-1], locations[i], false, 50*1852); // 50 miles
                for (var k = 0; k < intermediateCoords.Count; k++)
                {
                    builder.AddLine(intermediateCoords[k].Latitude, intermediateCoords[k].Longitude);
                }
                builder.AddLine(locations[i].Latitude, locations[i].Longitude);
            }
            builder.EndFigure();
        }
    }
}
