/*
 * Manages ordering across several routes at once by sending per-route licensing settings to
 * UserConfigurationManager and reading the priced product lists back. Initialize calls
 * GetProductsForRoutes, which first stores each route's saved licensing data, then requests that
 * route's quotation, requires all routes to share one currency, and merges the per-route groups
 * into one list in which each product records the routes it came from.
 * SaveRouteLicensingDataForOrder goes the other way: it splits the customer's edited products into
 * excluded and additional lists keyed by route id and sends one licensing record per route. Both
 * directions attach the same corridor width and group/type codes to every record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;
using ProductCatalog;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// Keeps the constructor arguments and exposes the corridor width and defaults, while Routes,
    /// Products and Currency live on the base class.
    /// </summary>
    internal class OrderByRouteSubModel : OrderSubModel
    {
        /// <summary>
        /// Each pair is a route and the licensing data stored for it earlier; the second item may
        /// be null, which GetNewRouteLicensingData handles with null-conditional access.
        /// </summary>
        private readonly List<Tuple<IRoute, RouteLicensingDataViewModel>> _routeInfos;
        /// <summary>
        /// Only the group codes and type codes from these entries are sent to the manager; every
        /// other field is dropped when the records are built.
        /// </summary>
        private readonly GroupInfoViewModel[] _groupsInfo;
        /// <summary>
        /// Used as the default licensing period for a product the first time the merge meets it.
        /// </summary>
        private readonly int _defaultLicensingPeriod;
        /// <summary>
        /// Used as the default quantity for a product the first time the merge meets it.
        /// </summary>
        private readonly int _defaultQuantity;

        public OrderByRouteSubModel(
            List<Tuple<IRoute, RouteLicensingDataViewModel>> routes,
            GroupInfoViewModel[] groupsInfo,
            int defaultLicensingPeriod,
            int defaultQuantity,
            int corridorWidth)
        {
            _routeInfos = routes;
            _groupsInfo = groupsInfo;
            _defaultLicensingPeriod = defaultLicensingPeriod;
            _defaultQuantity = defaultQuantity;
            // When routes is null, Routes is null too, and SaveRouteLicensingDataForOrder then
            // returns false without calling the manager.
            Routes = _routeInfos?.Select(x => x.Item1).ToList();
            CorridorWidth = corridorWidth;
        }

        public int CorridorWidth { get; }

        public int DefaultQuantity => _defaultQuantity;

        public int DefaultLicensingPeriod => _defaultLicensingPeriod;

        public override InitializationResult Initialize()
        {
            string currency;
            // A null product list means a route could not be stored or quoted, or the routes'
            // currencies differed.
            Products = GetProductsForRoutes(out currency);
            Currency = currency;
            // Success depends only on getting a product list back, and the message is always
            // empty.
            return new InitializationResult(Products != null, string.Empty);
        }

        /// <summary>
        /// Ask for products data for selected routes and set data changed by customer on it
        /// </summary>
        /// <param name="groups">Groups with product data with changes</param>
        /// <returns>True if data was set successfully.</returns>
        public bool SaveRouteLicensingDataForOrder(IEnumerable<GroupForOrderView> groups)
        {
            // Any exception in splitting the products or calling the manager is turned into a
            // false result.
            try
            {
                if (Routes == null || Routes.Count < 1)
                {
                    return false;
                }

                // Both maps are keyed by route id, so a product tied to several routes is added to
                // the list of each of those routes.
                Dictionary<int, List<ProductKeyViewModel>> excludedProducts = new Dictionary<int, List<ProductKeyViewModel>>();
                Dictionary<int, List<ProductKeyViewModel>> additionalProducts = new Dictionary<int, List<ProductKeyViewModel>>();

                if (groups != null)
                {
                    foreach (var group in groups)
                    {
                        var products = group.Products;
                        if (products != null && products.Count > 0)
                        {
                            foreach (var product in products)
                            {
                                // Exclusion takes priority: a product that is excluded and also
                                // marked additional goes only to the excluded list.
                                if (ProductForOrderViewModel.ProductStatus.ExcludedFromOrder == product.Status)
                                {
                                    AddElement(excludedProducts, product);
                                }
                                else if (product.IsAdditional)
                                {
                                    AddElement(additionalProducts, product);
                                }
                            }
                        }
                    }
                }

                bool isOk = true;

                // The &= operator does not short-circuit, so the manager is still called for the
                // remaining routes after one call fails, and the result is false if any call
                // failed.
                foreach (var routeInfo in Routes)
                {
                    int id = routeInfo.ID;
                    // A route with no entries gets null arrays, not empty ones.
                    RouteLicensingDataViewModel dataPerRoute = new RouteLicensingDataViewModel
                    {
                        CorridorWidth = CorridorWidth,
                        RouteId = id,
                        ExcludedProducts = excludedProducts.ContainsKey(id)
                        ? excludedProducts[id].ToArray()
                        : null,
                        AdditionalProducts = additionalProducts.ContainsKey(id)
                        ? additionalProducts[id].ToArray()
                        : null
                    };

                    if (_groupsInfo != null)
                    {
                        // A new copy of the codes is built for each route, so records never share
                        // GroupInfo arrays.
                        var groupInfo = _groupsInfo.Select(x => new GroupInfoViewModel(x.GroupCode)
                        {
                            Types = x.Types.Select(y => new TypeInfoViewModel(y.TypeCode)).ToList()
                        }).ToArray();

                        dataPerRoute.GroupInfo = groupInfo;
                    }
                    isOk &= UserConfigurationManager.Instance.SetRouteLicensingData2(dataPerRoute);
                }

                return isOk;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Отримати список продуктів які відображатимуться в таблиці графіка та замовлення 
        /// враховуючи продукти з усіх маршрутів.
        /// </summary>
        public List<GroupOnRouteViewModel> GetProductsForRoutes(out string currency)
        {
            // Licensing data is stored for a route before its quotation is requested, so the
            // quotation reflects the stored exclusions and additions. An early null return leaves
            // currency holding whatever value earlier routes set, and only an exception resets it
            // to null.
            try
            {
                currency = null;
                Dictionary<int, List<GroupOnRouteViewModel>> productsForRoutes = new Dictionary<int, List<GroupOnRouteViewModel>>();

                // If _routeInfos is null, the loop throws, and the catch turns that into a null
                // result.
                foreach (var router in _routeInfos)
                {
                    RouteLicensingDataViewModel dataPerRoute = GetNewRouteLicensingData(router.Item1.ID, router.Item2);
                    bool isRoutingDataSett = UserConfigurationManager.Instance.SetRouteLicensingData2(dataPerRoute);

                    List<GroupOnRouteViewModel> productsForRoute;

                    if (!isRoutingDataSett)
                    {
                        return null;
                    }

                    string routeCurrency;
                    productsForRoute = UserConfigurationManager.Instance.GetRouteQuotation3(router.Item1.ID, out routeCurrency);

                    // The first route sets the currency, and each later route must match it
                    // ignoring case. For example, "eur" followed by "EUR" is accepted and currency
                    // ends as "EUR", but "EUR" followed by "USD" returns null.
                    if (productsForRoute == null
                        || currency != null && string.Compare(currency, routeCurrency, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        return null;
                    }

                    currency = routeCurrency;
                    // If the same route id appears twice, the later quotation replaces the earlier
                    // one.
                    productsForRoutes[router.Item1.ID] = productsForRoute;
                }

                return MergeGroups(productsForRoutes);
            }
            catch (Exception)
            {
                currency = null;
                return null;
            }
        }


        /// <summary>
        /// Add element into container for excluded/additional products by routes
        /// </summary>
        /// <param name="dict">Container for excluded/additional products</param>
        /// <param name="productViewModel">Product</param>
        private void AddElement(Dictionary<int, List<ProductKeyViewModel>> dict, ProductForOrderViewModel productViewModel)
        {
            // Each route id gets its own ProductKeyViewModel built from the product's key, so the
            // lists never share an entry.
            foreach (int routeId in productViewModel.RouteIds)
            {
                List<ProductKeyViewModel> products;
                if (!dict.TryGetValue(routeId, out products))
                {
                    dict[routeId] = products = new List<ProductKeyViewModel>();
                }

                Product.Key product = productViewModel.Product.ProductKey;
                products.Add(new ProductKeyViewModel
                {
                    ProductCode = product.ProductCode,
                    ProductTypeCode = product.ProductTypeCode,
                    ProductGroupCode = product.ProductGroupCode,
                    Edition = product.EditionDate
                });
            }
        }

        /// <summary>
        /// Merge groups and types
        /// </summary>
        /// <param name="productsForRoutes">Container of groups for routes</param>
        /// <returns>Mixed groups</returns>
        private List<GroupOnRouteViewModel> MergeGroups(Dictionary<int, List<GroupOnRouteViewModel>> productsForRoutes)
        {
            List<GroupOnRouteViewModel> result = new List<GroupOnRouteViewModel>();
            // Lookups use GroupComparer, but each new entry is stored under a fresh
            // GroupOnRouteViewModel built from the code alone, so the incoming group objects are
            // never used as keys or returned.
            Dictionary<GroupOnRouteViewModel, Dictionary<TypeOnRouteViewModel, List<ProductOnRouteViewModel>>> groups = new Dictionary<GroupOnRouteViewModel, Dictionary<TypeOnRouteViewModel, List<ProductOnRouteViewModel>>>(new GroupComparer());

            if (productsForRoutes != null)
            {
                foreach (var productsForRoute in productsForRoutes)
                {
                    if (productsForRoute.Value != null)
                    {
                        foreach (var group in productsForRoute.Value)
                        {
                            string groupCode = group.GroupCode;

                            Dictionary<TypeOnRouteViewModel, List<ProductOnRouteViewModel>> types;
                            if (!groups.TryGetValue(group, out types))
                            {
                                // The new key has no types yet; they are attached in the final
                                // loop.
                                groups[new GroupOnRouteViewModel(groupCode)] = types = new Dictionary<TypeOnRouteViewModel, List<ProductOnRouteViewModel>>(new TypeComparer());
                            }
                            if (group.TypesInfo != null)
                            {
                                foreach (var type in group.TypesInfo)
                                {
                                    string typeCode = type.TypeCode;

                                    List<ProductOnRouteViewModel> products;
                                    // Types are matched with TypeComparer within the current
                                    // group, and a new type is stored under a fresh
                                    // TypeOnRouteViewModel built from its code.
                                    if (!types.TryGetValue(type, out products))
                                    {
                                        types[new TypeOnRouteViewModel(typeCode)] = products = new List<ProductOnRouteViewModel>();
                                    }

                                    if (type.ProductsOnRoute != null)
                                    {
                                        foreach (var productOnRoute in type.ProductsOnRoute)
                                        {
                                            // Products are matched by exact ordinal ProductCode,
                                            // and only within the same group and type.
                                            ProductOnRouteViewModel existProduct = products.FirstOrDefault(
                                                x => string.CompareOrdinal(x.ProductCode, productOnRoute.ProductCode) == 0);

                                            if (existProduct == null)
                                            {
                                                // The first instance of a product is reused as the
                                                // merged entry. It records this route and is reset
                                                // with the default quantity and licensing period, so
                                                // the values quoted for this route are not kept.
                                                productOnRoute.RoutesId.Add(productsForRoute.Key);
                                                productOnRoute.InvalidateQuantity(_defaultQuantity);
                                                productOnRoute.InvalidateLicensingPeriod(_defaultLicensingPeriod, false);
                                                products.Add(productOnRoute);
                                            }
                                            else
                                            {
                                                // stays excluded only if every route has excluded it
                                                if (existProduct.Excluded && !productOnRoute.Excluded)
                                                {
                                                    existProduct.Excluded = false;
                                                }
                                                // stays additional only if every route has it as additional
                                                if (existProduct.IsAdditional && !productOnRoute.IsAdditional)
                                                {
                                                    existProduct.IsAdditional = false;
                                                }
                                                // Each route that carries the product adds its id.
                                                // For example, a product quoted by routes 5 and 7
                                                // ends with both ids in RoutesId, and it stays
                                                // excluded only if both routes excluded it.
                                                existProduct.RoutesId.Add(productsForRoute.Key);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The collected product lists are attached to their type keys and the type lists
                // to their group keys, and FixTypes runs on each group before it is added. Output
                // order follows the dictionary's enumeration.
                foreach (var group in groups)
                {
                    List<TypeOnRouteViewModel> types = new List<TypeOnRouteViewModel>();
                    foreach (var typeItem in group.Value)
                    {
                        var type = typeItem.Key;
                        type.ProductsOnRoute = typeItem.Value;
                        types.Add(type);
                    }

                    var gr = group.Key;
                    gr.TypesInfo = types;
                    gr.FixTypes();
                    result.Add(gr);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the record that is stored before a route is quoted. It reuses the excluded and
        /// additional arrays from the saved data by reference and leaves them null when no data was
        /// saved.
        /// </summary>
        private RouteLicensingDataViewModel GetNewRouteLicensingData(int routeId, RouteLicensingDataViewModel data)
        {
            var nData = new RouteLicensingDataViewModel
            {
                CorridorWidth = CorridorWidth,
                RouteId = routeId,
                ExcludedProducts = data?.ExcludedProducts,
                AdditionalProducts = data?.AdditionalProducts
            };

            // Builds the same per-record copy of group and type codes that
            // SaveRouteLicensingDataForOrder makes.
            if (_groupsInfo != null)
            {
                var groupInfo = _groupsInfo.Select(x => new GroupInfoViewModel(x.GroupCode)
                {
                    Types = x.Types.Select(y => new TypeInfoViewModel(y.TypeCode)).ToList()
                }).ToArray();

                nData.GroupInfo = groupInfo;
            }

            return nData;
        }
    }
}
