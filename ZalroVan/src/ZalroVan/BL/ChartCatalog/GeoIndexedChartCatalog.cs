/*
 * Builds a spatial index over a product catalog so products can be found by group, type, key or
 * map rectangle. The constructor walks every group, type and product once. It computes each
 * product's bounding rectangle from its coverage, or from its sub-products' coverage, stores it
 * with the product's position, and feeds those rectangles to one TileQuadTree per type. Lookups
 * match codes ordinally ignoring case and take the first match; rectangle queries map tree indexes
 * back to products through the stored position. GeoIndexedProduct also lazily caches sub-product
 * wrappers and a coverage copy shifted across the ±180° meridian.
 */
namespace ZalroVan.BL.ChartCatalog {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MapControl;

    using global::ProductCatalog;

    internal class GeoIndexedChartCatalog {
        /// <summary>
        /// Stays null if the catalog has no groups; every lookup treats null as an empty catalog.
        /// </summary>
        private GeoIndexedGroup[] _productGroups;

        public GeoIndexedChartCatalog(ProductCatalog catalog) {
            RawCatalog = catalog;

            Initialize(catalog);
        }

        public ProductCatalog RawCatalog { get; private set; }

        /// <summary>
        /// Returns the first group whose code equals groupCode ignoring case, or null when none
        /// matches or nothing was indexed.
        /// </summary>
        public GeoIndexedGroup GetGeoIndexedGroup(string groupCode) {
            if (_productGroups == null) {
                return null;
            }

            return _productGroups.FirstOrDefault(p => string.Compare(p.Group.Code, groupCode, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public GeoIndexedType GetGeoIndexedType(string groupCode, string typeCode) {
            if (_productGroups == null) {
                return null;
            }

            var productGroup = _productGroups.FirstOrDefault(p => string.Compare(p.Group.Code, groupCode, StringComparison.OrdinalIgnoreCase) == 0);
            if (productGroup == null) {
                return null;
            }

            // Type codes are matched only within the chosen group, so a type with the same code
            // under another group is never returned.
            return productGroup.Types.FirstOrDefault(t => string.Compare(t.Type.Code, typeCode, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Every miss case returns a new empty list rather than null, so callers can enumerate the
        /// result directly.
        /// </summary>
        public List<GeoIndexedProduct> GetProductsInGeoRect(string groupCode, string typeCode, double minLat, double minLon, double maxLat, double maxLon) {
            if (_productGroups == null) {
                return new List<GeoIndexedProduct>();
            }

            var productGroup = _productGroups.FirstOrDefault(p => string.Compare(p.Group.Code, groupCode, StringComparison.OrdinalIgnoreCase) == 0);
            if (productGroup == null) {
                return new List<GeoIndexedProduct>();
            }

            var type = productGroup.Types.FirstOrDefault(t => string.Compare(t.Type.Code, typeCode, StringComparison.OrdinalIgnoreCase) == 0);
            if (type == null) {
                return new List<GeoIndexedProduct>();
            }

            // The tree yields positions into type.Products, because each GeoRect carries the index
            // it was built with; what counts as inside is decided by TileQuadTree.
            var intersectedTileQuad = type.TileQuadTree.GetIndexesInside(minLat, minLon, maxLat, maxLon);

            if (intersectedTileQuad == null) {
                return new List<GeoIndexedProduct>();
            }

            // Each index maps back by array position; for example, indexes 0 and 3 give
            // Products[0] and Products[3], in the order the tree returns them.
            return intersectedTileQuad.Select(i => type.Products[i]).ToList();
        }

        public GeoIndexedProduct GetGeoIndexedProduct(Product.Key productKey) {
            return GetGeoIndexedProduct(productKey.ProductGroupCode, productKey.ProductTypeCode, productKey.ProductCode, productKey.EditionDate);
        }

        public GeoIndexedProduct GetGeoIndexedProduct(string groupCode, string typeCode, string productCode, DateTime? editionDate) {
            var type = GetGeoIndexedType(groupCode, typeCode);
            if (type == null) {
                return null;
            }

            // The type is found first, then its products are scanned linearly. All three codes
            // match ignoring case, and the edition dates must be equal, with two null dates
            // counting as equal.
            return type.Products.FirstOrDefault(p => {
                if (string.Compare(p.Product.ProductKey.ProductGroupCode, groupCode, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(p.Product.ProductKey.ProductTypeCode, typeCode, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(p.Product.ProductKey.ProductCode, productCode, StringComparison.OrdinalIgnoreCase) == 0
                    && p.Product.ProductKey.EditionDate == editionDate) {
                    return true;
                }

                return false;
            });
        }

        private void Initialize(ProductCatalog catalog) {
            var groups = new List<GeoIndexedGroup>();

            foreach (var catalogGroup in catalog.CatalogGroups) {
                var types = new List<GeoIndexedType>();

                foreach (var type in catalogGroup.ProductTypes) {
                    // Must advance exactly once per product added, since it is stored in the
                    // GeoRect and later used as the position in Products.
                    var productIndex = 0;

                    var products = new List<GeoIndexedProduct>();
                    foreach (var product in type.Products) {
                        var geoIndexedProduct = new GeoIndexedProduct { Product = product, BoundingGeoRect = GetBoundingBox(product.Coverage, productIndex) };
                        // A product with no usable coverage but with sub-products gets the union
                        // of its sub-products' bounds. Sub-products without coverage are left out,
                        // and if none remain the rectangle stays null.
                        if (geoIndexedProduct.BoundingGeoRect == null && product.SubProducts != null) {
                            var boundings = geoIndexedProduct.GeoIndexedSubProducts.Where(p => p.Product.Coverage != null).Select(p => p.Bounding).ToList();
                            if (0 < boundings.Count) {
                                var locationRect = GeoTools.CalculateBounding(boundings);
                                geoIndexedProduct.BoundingGeoRect = new GeoRect(locationRect.South, locationRect.West, locationRect.North, locationRect.East, productIndex);
                            }
                        }

                        products.Add(geoIndexedProduct);
                        productIndex++;
                    }

                    // The tree receives rectangles in the same order as Products, keeping index i
                    // tied to Products[i]; null rectangles are passed in as they are.
                    types.Add(new GeoIndexedType { Type = type, Products = products.ToArray(), TileQuadTree = new TileQuadTree(products.Select(p => p.BoundingGeoRect).ToList()) });
                }

                groups.Add(new GeoIndexedGroup { Group = catalogGroup, Types = types.ToArray() });
                _productGroups = groups.ToArray();
            }
        }

        /// <summary>
        /// Bounds each polygon's exterior ring, then bounds those boxes together; interior rings
        /// are not read. A null coverage or a null polygon list gives null.
        /// </summary>
        private static GeoRect GetBoundingBox(MultiPolygon multiPolygon, int index) {
            if (multiPolygon == null || multiPolygon.Polygons == null) {
                return null;
            }

            var boundings = new List<LocationRect>();

            foreach (var polygon in multiPolygon.Polygons) {
                if (polygon.ExteriorRing != null) {
                    boundings.Add(GeoTools.CalculateBounding(polygon.ExteriorRing.ToList()));
                }
            }

            var bounding = GeoTools.CalculateBounding(boundings);

            return new GeoRect(bounding.South, bounding.West, bounding.North, bounding.East, index);
        }

        public class GeoIndexedGroup {
            public ProductGroup Group { get; set; }

            public GeoIndexedType[] Types { get; set; }
        }

        public class GeoIndexedType {
            public ProductType Type { get; set; }

            public GeoIndexedProduct[] Products { get; set; }

            public TileQuadTree TileQuadTree { get; set; }
        }

        public class GeoIndexedProduct {
            private MultiPolygon _flatCoverage;
            private LocationRect _flatBounding;
            private GeoIndexedProduct[] _subProducts;

            public Product Product { get; set; }

            public GeoRect BoundingGeoRect { get; set; }

            /// <summary>
            /// Converts BoundingGeoRect into a LocationRect for GeoTools. A missing rectangle
            /// becomes one with every side at double.MaxValue rather than null.
            /// </summary>
            public LocationRect Bounding {
                get {
                    if (BoundingGeoRect == null) {
                        return new LocationRect(double.MaxValue, double.MaxValue, double.MaxValue, double.MaxValue);
                    }
                    return new LocationRect(BoundingGeoRect.North, BoundingGeoRect.West, BoundingGeoRect.South, BoundingGeoRect.East);
                }
            }

            /// <summary>
            /// Wraps the sub-products once and caches the array. Each wrapper's GeoRect index is
            /// its position among the sub-products, not in the parent type.
            /// </summary>
            public GeoIndexedProduct[] GeoIndexedSubProducts {
                get {
                    if (null == Product || Product.SubProducts == null) {
                        return null;
                    }

                    if (_subProducts != null) {
                        return _subProducts;
                    }

                    var index = 0;
                    _subProducts = Product.SubProducts.Select(p => new GeoIndexedProduct { Product = p, BoundingGeoRect = GetBoundingBox(p.Coverage, index++) }).ToArray();

                    return _subProducts;
                }
            }

            /// <summary>
            /// FlatCoverage and FlatBounding fill both cache fields in one FlattenCoverage call, so
            /// whichever is read first computes both.
            /// </summary>
            public MultiPolygon FlatCoverage {
                get {
                    if (null == Product || Product.Coverage == null) {
                        return null;
                    }

                    if (_flatCoverage != null) {
                        return _flatCoverage;
                    }

                    return _flatCoverage = FlattenCoverage(Product.Coverage, out _flatBounding);
                }
            }

            public LocationRect FlatBounding {
                get {
                    if (null == Product || Product.Coverage == null) {
                        return null;
                    }

                    if (null != _flatBounding) {
                        return _flatBounding;
                    }

                    _flatCoverage = FlattenCoverage(Product.Coverage, out _flatBounding);
                    return _flatBounding;
                }
            }

            /// <summary>
            /// When the bounding's West is not less than its East, the coverage is treated as
            /// crossing the ±180° meridian, and points on one side are moved by 360° so the shape
            /// becomes continuous.
            /// </summary>
            private static MultiPolygon FlattenCoverage(MultiPolygon coverage, out LocationRect flatBounding) {
                flatBounding = new LocationRect();
                if (coverage == null || coverage.Polygons == null || coverage.Polygons.Length < 1) {
                    return coverage;
                }

                flatBounding = coverage.Bounding;
                if (coverage.Bounding.West < coverage.Bounding.East) {
                    return coverage;
                }

                int shift;
                LocationRect rectToShift;
                // Example with West 170 and East -170: for a non-negative center, points from -180
                // to -170 move to 180 to 190 and the flat bounding spans 170 to 190. Otherwise,
                // points from 170 to 180 move to -190 to -180 and the bounding spans -190 to -170.
                if (0.0 <= coverage.Bounding.Center.Longitude) {
                    shift = 360;
                    rectToShift = new LocationRect(90.0, -180.0, 90.0, coverage.Bounding.East);
                    flatBounding = new LocationRect(coverage.Bounding.North, coverage.Bounding.West, coverage.Bounding.South, coverage.Bounding.East + 360.0);
                } else {
                    shift = -360;
                    rectToShift = new LocationRect(90.0, coverage.Bounding.West, 90.0, 180.0);
                    flatBounding = new LocationRect(coverage.Bounding.North, coverage.Bounding.West - 360.0, coverage.Bounding.South, coverage.Bounding.East);
                }

                return new MultiPolygon {
                    Polygons = coverage.Polygons.Select(
                                                        p => new Polygon {
                                                            ExteriorRing = FlattenRing(p.ExteriorRing, rectToShift, shift),
                                                            InteriorRings = p.InteriorRings == null ? null : p.InteriorRings.Select(r => FlattenRing(r, rectToShift, shift))
                                                                                 .ToArray()
                                                        }).ToArray()
                };
            }

            /// <summary>
            /// Builds a new array and leaves the input ring untouched. Only points that GeoTools
            /// reports inside rectToShift's west-east span are shifted, and latitudes never change.
            /// </summary>
            private static Location[] FlattenRing(Location[] ring, LocationRect rectToShift, int shift) {
                var newRing = new Location[ring.Length];
                for (var i = 0; i < ring.Length; i++) {
                    var pnt = ring[i];

                    if (GeoTools.IsPointInsideLonSegment(rectToShift.West, rectToShift.East, pnt.Longitude, true)) {
                        newRing[i] = new Location(pnt.Latitude, pnt.Longitude + shift);

                    } else {
                        newRing[i] = pnt;
                    }
                }

                return newRing;
            }
        }
    }
}
