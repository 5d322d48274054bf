/*
 * Builds lists of orderable product groups for a vessel from a map rectangle, a quotation request,
 * basket content, or the local product catalog combined with the vessel's portfolio. The
 * rectangle, quotation and basket paths convert their input and pass it to
 * UserConfigurationManager. The renewable and catalog paths walk ChartCatalogManager's product
 * catalog. They skip products without the CanBeOrdered flag and products that isProductInOrderFunc
 * reports as already in the order, then fold the remaining products into group, type and product
 * view models. A rectangle is cut into pieces no larger than 60 degrees on a side, and each piece
 * is sent as geography text in SRID 4326.
 */
using MapControl;
using Microsoft.SqlServer.Types;
using ZalroVan.Auxiliary;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models;
using ProductCatalog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalroVan.BL.Ordering
{
    class SelectedProductsModel
    {
        #region Methods

        /// <summary>
        /// The rectangle becomes one geography string per piece, and the currency comes back
        /// through the same call as the products.
        /// </summary>
        public static List<GroupOnRouteViewModel> GetProductsByRectangle(LocationRect locationRect, int vesselId, GroupInfoViewModel[] info, Func<Product.Key, bool> isProductInOrderFunc, out string currency)
        {
            var selectAreaStrings = GetGeographystring(locationRect);
            return UserConfigurationManager.Instance.GetProductsForRectangle(vesselId, selectAreaStrings, info, isProductInOrderFunc, out currency);
        }

        /// <summary>
        /// Each view model maps to a ProductKeyViewModel holding its product code, edition, type
        /// code and group code. A null input or any exception gives null with a null currency, so
        /// callers must check for null instead of catching.
        /// </summary>
        public static List<GroupOnRouteViewModel> GetQuotationForProducts(int vesselId, IEnumerable<ProductOnRouteViewModel> productsForQuotation, string traceParameter, out string currency)
        {
            try
            {
                if (productsForQuotation == null)
                {
                    currency = null;
                    return null;
                }

                var products = new List<ProductKeyViewModel>();
                products.AddRange(productsForQuotation.Select(x => new ProductKeyViewModel
                {
                    ProductCode = x.ProductCode,
                    Edition = x.EditionDate,
                    ProductTypeCode = x.TypeCode,
                    ProductGroupCode = x.GroupCode
                }));

                return UserConfigurationManager.Instance.GetQuotationForProducts(vesselId, products, traceParameter, out currency);

            }
            catch (Exception)
            {
                currency = null;
                return null;
            }
        }

        public static List<GroupOnRouteViewModel> GetProductsFromBasketContent(int vesselId, string basketContent, Func<Product.Key, bool> isProductInOrderFunc, out string currency)
        {
            return UserConfigurationManager.Instance.GetProductsFromBasketContent(vesselId, basketContent, isProductInOrderFunc, out currency);
        }

        /// <summary>
        /// Returns only portfolio products flagged renewable, grouped by type. It returns null when
        /// the vessel, the group list or the catalog is missing, or when any step throws, and an
        /// empty list when nothing qualifies.
        /// </summary>
        public static List<GroupOnRouteViewModel> GeVesselRenewableProductByGroups(VesselViewModel vesselViewModel, List<GroupInfoViewModel> groupInfos, Func<Product.Key, bool> isProductInOrderFunc)
        {
            if (vesselViewModel == null || groupInfos == null || groupInfos.Count <= 0 || ChartCatalogManager.Instance.ChartCatalog == null
                || ChartCatalogManager.Instance.ChartCatalog.ProductCatalog == null)
            {
                return null;
            }

            try
            {
                var result = new List<GroupOnRouteViewModel>();
                var productCatalog = ChartCatalogManager.Instance.ChartCatalog.ProductCatalog;
                var portfolio = vesselViewModel.VesselModel.VesselPortfolioSubModel.GetPortfolio();
                foreach (var groupInfoViewModel in groupInfos)
                {
                    // Group codes are matched ordinally, so case must agree exactly; a group with
                    // no match simply contributes no products.
                    var portfolioGroup = portfolio?.FirstOrDefault(x => string.CompareOrdinal(x.GroupCode, groupInfoViewModel.GroupCode) == 0);

                    var productsByTypes = new Dictionary<string, List<ProductOnRouteViewModel>>();
                    var groupCode = groupInfoViewModel.GroupCode;
                    // Read once per group; the UTC year and month drive the Expiring flag below.
                    var currentYear = DateTime.UtcNow.Year;
                    var currentMonth = DateTime.UtcNow.Month;

                    if (portfolioGroup?.Types != null)
                    {
                        foreach (var portfolioType in portfolioGroup.Types)
                        {
                            if (portfolioType == null || string.IsNullOrEmpty(portfolioType.TypeCode) || portfolioType.Products == null)
                            {
                                continue;
                            }

                            var typeCode = portfolioType.TypeCode;

                            // Types repeated in the portfolio share one list, so their products
                            // merge under a single type code.
                            if (!productsByTypes.TryGetValue(typeCode, out var productsOnRouteViewModels))
                            {
                                productsByTypes[typeCode] = productsOnRouteViewModels = new List<ProductOnRouteViewModel>();
                            }

                            foreach (var portfolioProduct in portfolioType.Products)
                            {
                                if (portfolioProduct == null)
                                {
                                    continue;
                                }

                                var productKey = new Product.Key(groupCode, typeCode, portfolioProduct.ProductCode, portfolioProduct.EditionDate);

                                var product = productCatalog?.FindProduct(productKey);
                                if(product==null)
                                {
                                    continue;
                                }
                                // IsFlagSet gives a nullable answer; an unknown flag counts as not
                                // orderable.
                                if (!product.IsFlagSet(Product.KnownFlags.CanBeOrdered.ToString()).GetValueOrDefault())
                                {
                                    continue;
                                }

                                if (isProductInOrderFunc != null && isProductInOrderFunc(productKey))
                                {
                                    continue;
                                };

                                // Expiring compares only the year and month of the expiry date, so
                                // an expiry earlier in the current month still counts as expiring.
                                // Licensed compares the full date against local DateTime.Today and
                                // requires an expiry date, so an expired product can be Expiring
                                // and unlicensed at once.
                                if (portfolioProduct.IsRenewable.GetValueOrDefault(false))
                                {
                                    productsOnRouteViewModels.Add(new ProductOnRouteViewModel(portfolioProduct.ProductCode, portfolioProduct.EditionDate)
                                    {
                                        IsInPortfolio = true,
                                        IsAdditional = false,
                                        Excluded = false,
                                        Expiring = portfolioProduct.ExpiryDate.HasValue && currentYear == portfolioProduct.ExpiryDate.Value.Year && currentMonth == portfolioProduct.ExpiryDate.Value.Month,
                                        Licensed = portfolioProduct.ExpiryDate.HasValue && DateTime.Today <= portfolioProduct.ExpiryDate.Value,
                                        Expiry = portfolioProduct.ExpiryDate
                                    });
                                }
                            }
                        }
                    }

                    var typesInfo = new List<TypeOnRouteViewModel>();
                    foreach (var p in productsByTypes)
                    {
                        // Types whose products were all filtered out are dropped, and a group left
                        // with no types is not added at all.
                        if (p.Value != null && p.Value.Count > 0)
                        {
                            var typeModel = new TypeOnRouteViewModel(p.Key)
                            {
                                ProductsOnRoute = p.Value
                            };
                            typesInfo.Add(typeModel);
                        }
                    }
                    if (typesInfo.Count > 0)
                    {
                        var groupOnRouteModel = new GroupOnRouteViewModel(groupCode)
                        {
                            TypesInfo = typesInfo
                        };
                        groupOnRouteModel.FixTypes();
                        result.Add(groupOnRouteModel);
                    }
                }

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the renewable path, this lists every orderable product of each group and type the
        /// vessel may order, and marks portfolio membership. A group or type is kept even when all
        /// of its products are filtered out. It returns null only when the catalog is missing.
        /// </summary>
        public static List<GroupOnRouteViewModel> GetProductsFromCatalog(VesselViewModel vesselViewModel, Func<Product.Key, bool> isProductInOrderFunc)
        {
            var chartCatalog = ChartCatalogManager.Instance.ChartCatalog;

            if (chartCatalog == null || chartCatalog.ProductCatalog == null)
            {
                return null;
            }


            // Read without null checks, so the vessel's ordering sub-model and its available
            // groups must exist before calling.
            var availableProductDic = vesselViewModel.VesselModel.VesselOrderingSubModel.ProductCategoriesAvailableForOrdering.AvailableGroups;
            var portfolio = vesselViewModel.VesselModel.VesselPortfolioSubModel.GetPortfolio();
            var productsByGroups = new Dictionary<string, Dictionary<string, List<ProductOnRouteViewModel>>>();
            // When PreferPays is set, products that BasicProductCatalogFilter.IsPaysProduct picks
            // out are left out; missing vessel detail or ERP data counts as false.
            var preferPays = vesselViewModel.VesselModel.VesselDetail?.ErpData?.PreferPays ?? false;
            var currentYear = DateTime.UtcNow.Year;
            var currentMonth = DateTime.UtcNow.Month;

            foreach (var availableGroup in availableProductDic)
            {
                var group = chartCatalog.ProductCatalog.FindGroupByCode(availableGroup.GroupCode);

                if (group == null || availableGroup.Types == null)
                {
                    continue;
                }

                // A group code listed twice among the available groups shares one type dictionary,
                // so its types merge.
                if (!productsByGroups.TryGetValue(availableGroup.GroupCode, out var productsByTypes))
                {
                    productsByGroups[availableGroup.GroupCode] = productsByTypes = new Dictionary<string, List<ProductOnRouteViewModel>>();
                }

                foreach (var availableType in availableGroup.Types)
                {
                    var type = group.FindTypeByCode(availableType.TypeCode);

                    if (type == null || type.ProductEditions == null)
                    {
                        continue;
                    }

                    if (!productsByTypes.TryGetValue(availableType.TypeCode, out var productsOnRouteViewModelList))
                    {
                        productsByTypes[availableType.TypeCode] =
                            productsOnRouteViewModelList =
                                new List<ProductOnRouteViewModel>();
                    }

                    // The portfolio may be null, in which case no product is marked as
                    // held by the vessel.
                    var portfolioInfo = portfolio?.FirstOrDefault(x => string.CompareOrdinal(x.GroupCode, availableGroup.GroupCode) == 0);
                    foreach (var product in type.Products)
                    {
                        if (product == null)
                        {
                            continue;
                        }

                        if (!product.IsFlagSet(Product.KnownFlags.CanBeOrdered.ToString()).GetValueOrDefault())
                        {
                            continue;
                        }

                        if (preferPays && BasicProductCatalogFilter.IsPaysProduct(product))
                        {
                            continue;
                        }

                        if (isProductInOrderFunc != null && isProductInOrderFunc(product.ProductKey))
                        {
                            continue;
                        };

                        PortfolioProductInfo portfolioProductInfo = null;

                        // A portfolio entry matches when its product code is ordinally equal and
                        // it is not expired. Its edition and the catalog edition must either both
                        // be set and equal or both be absent; when one is set and the other
                        // absent, the entry never matches.
                        if (portfolioInfo != null && portfolioInfo.Types != null && portfolioInfo.Types.Length > 0)
                        {
                            var portfolioTypeInfo = portfolioInfo.Types.FirstOrDefault(t => string.CompareOrdinal(t.TypeCode, availableType.TypeCode) == 0);

                            portfolioProductInfo = portfolioTypeInfo?.Products.FirstOrDefault(x =>
                                string.CompareOrdinal(x.ProductCode, product.ProductKey.ProductCode) == 0
                                && !x.IsExpired
                                && ((x.EditionDate.HasValue && product.ProductKey.EditionDate.HasValue && x.EditionDate.Value == product.ProductKey.EditionDate.Value
                                    || (!x.EditionDate.HasValue && !product.ProductKey.EditionDate.HasValue))));
                        }

                        // Here a matched entry with no expiry date counts as licensed, whereas the
                        // renewable path requires an expiry date.
                        productsOnRouteViewModelList.Add(new ProductOnRouteViewModel(product.ProductKey.ProductCode, product.ProductKey.EditionDate)
                        {
                            IsInPortfolio = portfolioProductInfo != null,
                            IsAdditional = false,
                            Excluded = false,
                            Expiring = portfolioProductInfo != null && portfolioProductInfo.ExpiryDate.HasValue && currentYear == portfolioProductInfo.ExpiryDate.Value.Year && currentMonth == portfolioProductInfo.ExpiryDate.Value.Month,
                            Licensed = portfolioProductInfo != null && ((portfolioProductInfo.ExpiryDate.HasValue && DateTime.Today <= portfolioProductInfo.ExpiryDate.Value) || !portfolioProductInfo.ExpiryDate.HasValue),
                            Expiry = portfolioProductInfo?.ExpiryDate
                        });
                    }
                }
            }

            var result = new List<GroupOnRouteViewModel>();
            foreach (var p in productsByGroups)
            {
                var typeModels = new List<TypeOnRouteViewModel>();
                foreach (var q in p.Value)
                {
                    var typeModel = new TypeOnRouteViewModel(q.Key)
                    {
                        ProductsOnRoute = q.Value
                    };
                    typeModels.Add(typeModel);
                }

                var groupViewModel = new GroupOnRouteViewModel(p.Key)
                {
                    TypesInfo = typeModels
                };
                groupViewModel.FixTypes();
                result.Add(groupViewModel);
            }

            return result;
        }

        /// <summary>
        /// A rectangle 100 degrees tall and 150 degrees wide becomes ceil(100/60) = 2 bands of 50
        /// degrees. Each band is cut into ceil(150/60) = 3 strips of 50 degrees, giving six pieces
        /// and six strings. A rectangle at most 60 degrees each way stays whole.
        /// </summary>
        private static List<string> GetGeographystring(LocationRect rect)
        {
            var bands = new List<LocationRect>();
            if (60 < rect.North - rect.South)
            {
                var count = (int)Math.Ceiling(rect.Height / 60);
                var height = rect.Height / count;
                for (var i = 0; i < count; i++)
                {
                    bands.Add(new LocationRect(rect.North - (i * height), rect.West, rect.North - ((i + 1) * height), rect.East));
                }
            }
            else
            {
                bands.Add(rect);
            }
            var pieces = new List<LocationRect>();
            foreach (var band in bands)
            {
                // A band exactly 60 degrees wide is still split, into one strip, which only passes
                // its edges through the longitude mapping.
                if (band.Width < 60)
                {
                    pieces.Add(band);
                    continue;
                }

                var stripCount = (int)Math.Ceiling(band.Width / 60);
                var stripWidth = band.Width / stripCount;
                for (var i = 0; i < stripCount; i++)
                {
                    // Each strip edge is band.West plus a whole number of strip widths, normalised
                    // with GeoTools.MapLongitudeTo180_180.
                    pieces.Add(new LocationRect(band.North, GeoTools.MapLongitudeTo180_180(band.West + (i * stripWidth)), band.South, GeoTools.MapLongitudeTo180_180(band.West + ((i + 1) * stripWidth))));
                }
            }
            var result = new List<string>(pieces.Count);
            foreach (var piece in pieces)
            {
                // Each piece gets its own builder, producing a GeometryCollection in SRID 4326
                // (WGS 84) with one polygon, whose ToString gives its well-known text.
                var builder = new SqlGeographyBuilder();
                builder.SetSrid(4326);
                builder.BeginGeography(OpenGisGeographyType.GeometryCollection);
                AddRectFigure(piece, builder);
                builder.EndGeography();
                result.Add(builder.ConstructedGeography.ToString());
            }
            return result;
        }

        /// <summary>
        /// Widens degenerate rectangles so the polygon has area. For example, a zero-height
        /// rectangle at latitude 10 becomes 10.00005 to 9.99995, and a width under 0.0001 degrees
        /// moves each side out by 0.00005 in the same way.
        /// </summary>
        private static void AddRectFigure(LocationRect rect, SqlGeographyBuilder builder)
        {
            if (rect.Height < 0.0001)
            {
                rect = new LocationRect(rect.North + 0.00005, rect.West, rect.South - 0.00005, rect.East);
            }
            if (rect.Width < 0.0001)
            {
                rect = new LocationRect(rect.North, GeoTools.MapLongitudeTo180_180(rect.West - 0.00005), rect.South, GeoTools.MapLongitudeTo180_180(rect.East + 0.00005));
            }

            // The ring runs from the northwest corner along the southern edge west to east, then
            // to the northeast corner and back along the northern edge. With north up this is
            // counterclockwise, and SqlGeography treats the area on the left of the ring's
            // direction as the interior.
            var points = new List<Location> { rect.Northwest };
            points.AddRange(GeoTools.GenerateRhumbline(rect.Southwest, rect.Southeast, true));
            points.Add(rect.Northeast);
            points.AddRange(GeoTools.GenerateRhumbline(rect.Northeast, rect.Northwest, true));
            
            builder.BeginGeography(OpenGisGeographyType.Polygon);
            // SqlGeographyBuilder takes latitude before longitude, the reverse of x/y order.
            builder.BeginFigure(points[0].Latitude, points[0].Longitude);
            for (var i = 1; i < points.Count; i++)
            {
                builder.AddLine(points[i].Latitude, points[i].Longitude);
            }

            builder.EndFigure();
            builder.EndGeography();
        }
        #endregion
    }
}
