/*
 * Converts between the route-licensing, order and chart-product shapes used by the online service
 * models and the view models shown offline. Route licensing data goes both ways: cell-name arrays
 * become ProductKey arrays under an "ENC" group, and back again. Orders become view models whose
 * header fields are filled by one shared routine and whose items sit under a single "ENC" group
 * and type. Products on a route get per-period prices, read either from the cell itself or from
 * the chart catalog singleton, and both paths end in ConstructPrice, which keeps only positive
 * prices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalroVan.PortalService;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.BL.ChartCatalog;
using MapControl;

namespace ZalroVan.OfflineTransport
{
   /// <summary>
   /// Holds only static methods and no state, so its members can be called in any order.
   /// </summary>
   internal class OfflineTransportHelper
    {
        /// <summary>
        /// Maps the service form of route licensing data to the flat form: each product key becomes
        /// only its ProductCode, and null product arrays stay null rather than becoming empty.
        /// </summary>
        public static RouteLicensingData ConstructRouteLicensingData(RouteLicensingData2 data)
        {
            if (data == null)
            {
                return null;
            }

            return new RouteLicensingData
                       {
                           CorridorWidth = data.CorridorWidth,
                           RouteId = data.RouteId,
                           AdditionalCells = data.AdditionalProducts != null ? data.AdditionalProducts.Select(x => x.ProductCode).ToArray() : null,
                           ExcludedCells = data.ExcludedProducts != null ? data.ExcludedProducts.Select(x => x.ProductCode).ToArray() : null,
                           Enc = data.GroupInfo != null && data.GroupInfo.FirstOrDefault(x => String.CompareOrdinal(x.Code, "ENC") == 0) != null,
                           LicensingState = data.LicensingState
                       };
        }

        /// <summary>
        /// Flattens groups, types and products into one list with one entry per product. A null or
        /// empty group list gives null, but groups with no products give an empty list, so callers
        /// must handle both.
        /// </summary>
        public static IEnumerable<LicenseOrderingInfo> ConstructListOfLicenseOrderingInfo(IList<GroupInfoViewModel> groups)
        {
            if (groups == null || groups.Count <= 0)
            {
                return null;
            }

            var result = new List<LicenseOrderingInfo>();

            foreach (var group in groups)
            {
                if (group.Types != null)
                {
                    foreach (var type in group.Types)
                    {
                        if (type.Products != null)
                        {
                            foreach (var product in type.Products)
                            {
                                result.Add(new LicenseOrderingInfo
                                    {
                                        CellName = product.ProductCode,
                                        OrderingPeriodInMonth =
                                            product.Attributes != null && product.Attributes.ContainsKey(ProductInOrderPropertyNames.OrderingPeriodInMonth.ToString()) ? (int)product.Attributes[ProductInOrderPropertyNames.OrderingPeriodInMonth.ToString()] : 0
                                    });
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the full order view: header fields first through the shared routine, then routes
        /// with their waypoints, then items filtered to ENC. A null order gives null.
        /// </summary>
        public static OrderInformationFullViewModel ConstructOrderInformationFull(OrderDetail orderDetail, string typeCode)
        {
            if (orderDetail == null)
            {
                return null;
            }

            var orderInfo = new OrderInformationFullViewModel();

            //Filling order information
            ConstructOrderInformation(orderDetail, orderInfo);

            // Null routes or null waypoints stay null in the view model instead of becoming empty
            // collections.
            orderInfo.Routes = orderDetail.Routes != null ? orderDetail.Routes.Select(x => new RouteInOrderViewModel
            {
                Name = x.Name, 
                Id = x.ID, 
                CreatedOn = x.CreatedOn, 
                UpdatedOn = x.UpdatedOn,
                Waypoints = x.Waypoints != null ? x.Waypoints.Select(w => new WaypointViewModel
                    {
                        GreatCircle = w.GreatCircle,
                        Latitude = w.Latitude,
                        Longitude = w.Longitude,
                        Name = w.Name,
                        DriftDirection = w.DriftDirection,
                        MagneticVariation = w.MagneticVariation,
                        DriftSpeed = w.DriftSpeed,
                        SpeedThroughWater = w.SpeedThroughWater,
                        StarboardDeviation = w.StarboardDeviation,
                        PortDeviation = w.PortDeviation,
                        TurnRate = w.TurnRate
                    }).ToList() : null
            }).ToArray() : null;

            // typeCode only labels the single type the items are grouped under; it does not filter
            // them.
            orderInfo.Items = ConstructOrderItems(orderDetail.Items, typeCode);

            return orderInfo;
        }

        /// <summary>
        /// Builds the header-only order view with the same mapping as the full view; a null order
        /// gives null.
        /// </summary>
        public static OrderInformationShortViewModel ConstructOrderInformationShort(OrderInfo orderInfo) 
        {
            if (orderInfo == null)
            {
                return null;
            }

            var shortInfo = new OrderInformationShortViewModel();

            ConstructOrderInformation(orderInfo, shortInfo);

            return shortInfo;
        }

        /// <summary>
        /// Reverses ConstructRouteLicensingData. Each cell name becomes a ProductKey with a null
        /// Edition, group "ENC" and the given type code. Converting the result back gives Enc =
        /// true, because the group array built here always holds one "ENC" group.
        /// </summary>
        public static RouteLicensingData2 ConstructRouteLicensingData2(RouteLicensingData data, string typeCode)
        {
            if (data == null)
            {
                return null;
            }

            return new RouteLicensingData2
            {
                RouteId = data.RouteId,
                CorridorWidth = data.CorridorWidth,
                AdditionalProducts = data.AdditionalCells != null
                                         ? data.AdditionalCells.Select(x => new ProductKey
                                                                                {
                                                                                    Edition = null,
                                                                                    ProductCode = x,
                                                                                    ProductGroupCode = "ENC",
                                                                                    ProductTypeCode = typeCode
                                                                                }).ToArray()
                                         : null,
                ExcludedProducts = data.ExcludedCells != null
                                        ? data.ExcludedCells.Select(x => new ProductKey
                                                                               {
                                                                                   Edition = null,
                                                                                   ProductCode = x,
                                                                                   ProductGroupCode = "ENC",
                                                                                   ProductTypeCode = typeCode
                                                                               }).ToArray()
                                        : null,
                GroupInfo = new []
                                {
                                    new GroupInfo("ENC")
                                        {
                                            // The licensing state is stored a second time as an
                                            // attribute of the single type, keyed by the enum name
                                            // of RouteLicensingPropertyNames.State.
                                            Types = new[]
                                                        {
                                                            new TypeInfo(typeCode)
                                                                {
                                                                    Attrubutes = new Dictionary<string, object>
                                                                                     {
                                                                                         {
                                                                                             RouteLicensingPropertyNames.State.ToString(),
                                                                                             data.LicensingState
                                                                                         }
                                                                                     }
                                                                }
                                                        }
                                        }
                                }
            };
        }

        /// <summary>
        /// Wraps cells on a route in one "ENC" group with one type, turning each cell into a
        /// product whose flags and price are attribute entries keyed by enum names. A null cell
        /// list gives an empty product array, not null.
        /// </summary>
        public static GroupInfoViewModel[] GetGroupViewModelsFromEncCells(List<CellOnRoute> encProducts, string typeCode, bool isPriceFromCells = true)
        {
            const string groupCode = "ENC";

            return new[]
                {
                    new GroupInfoViewModel(groupCode)
                        {
                            Types = new[]
                                        {
                                            new TypeInfoViewModel(typeCode)
                                                {
                                                    // The product is named by the cell's Name, with null
                                                    // as the second constructor argument.
                                                    Products = encProducts != null ? encProducts.Select(x => new ProductInformationViewModel(x.Name, null)
                                                        {
                                                            Attributes = new Dictionary<string, object>
                                                                {
                                                                    {ProductOnRoutePropertyNames.IsInPortfolio.ToString(), x.IsInPortfolio},
                                                                    {ProductOnRoutePropertyNames.Expiry.ToString(), x.Expiry},
                                                                    {ProductOnRoutePropertyNames.Licensed.ToString(), x.Licensed},
                                                                    {ProductOnRoutePropertyNames.IsAdditional.ToString(), x.IsAdditional},
                                                                    {ProductOnRoutePropertyNames.Excluded.ToString(), x.Excluded},
                                                                    {ProductOnRoutePropertyNames.Expiring.ToString(), x.Expiring},
                                                                    {ProductOnRoutePropertyNames.Price.ToString(), isPriceFromCells? ConstructPriceFromCell(x) : ConstructPriceFromCatalog(groupCode, typeCode, x.Name)}
                                                                }
                                                        }).ToArray() : new ProductInformationViewModel[0]
                                                }
                                        }
                        }
                };
        }

        /// <summary>
        /// Wraps order items in one "ENC" group and type, just as route cells are wrapped, with a
        /// null item array giving an empty product array.
        /// </summary>
        private static GroupInfoViewModel[] ConstructOrderItems(OrderItem[] orderItems, string typeCode)
        {
            if(orderItems != null)
            {
                // Keeps items whose ProductType is null, empty or exactly "ENC", so untyped items
                // are treated as ENC; other product types are dropped before mapping.
                orderItems = orderItems.Where(x => String.IsNullOrEmpty(x.ProductType) || x.ProductType == "ENC").ToArray();
            }

            const string groupCode = "ENC";

            return new[]
                {
                    new GroupInfoViewModel(groupCode)
                        {
                            Types = new[]
                                        {
                                            new TypeInfoViewModel(typeCode)
                                                {
                                                    // Each item becomes a product named by its Name,
                                                    // with its attributes set below.
                                                    Products = orderItems != null ? orderItems.Select(x => new ProductInformationViewModel(x.Name, null)
                                                        {
                                                            Attributes = new Dictionary<string, object>
                                                                             {
                                                                                 {
                                                                                     ProductInOrderPropertyNamesEnum.OrderingQuantity.ToString(),
                                                                                     1
                                                                                 },
                                                                                 {
                                                                                     ProductInOrderPropertyNamesEnum.OrderingPeriodInMonth.ToString(),
                                                                                     x.LicenseDuration
                                                                                 },
                                                                                 {
                                                                                     ProductInOrderPropertyNamesEnum.Amount.ToString(),
                                                                                     Decimal.ToDouble(x.Amount)
                                                                                 }
                                                                             }
                                                        }).ToArray() : new ProductInformationViewModel[0]
                                                }
                                        }
                        }
                };
        }

        /// <summary>
        /// Copies the header fields shared by the short and full order views. It does nothing if
        /// either argument is null, so the caller's object keeps its defaults.
        /// </summary>
        private static void ConstructOrderInformation(OrderInfo orderInfo, OrderInformationShortViewModel shortInfo)
        {
            if (orderInfo == null || shortInfo == null)
            {
                return;
            }

            // A Status value not defined in OrderStatus is replaced by 0 before the cast, so
            // unknown codes show as pending.
            var status = (OrderStatus)(Enum.IsDefined(typeof(OrderStatus), orderInfo.Status) ? orderInfo.Status : 0);
            // Only 0 maps to "Pending" and only Approved to "Approved"; every other defined status
            // is shown as "Rejected".
            var statusString = status == 0 ? "Pending" : (status == OrderStatus.Approved ? "Approved" : "Rejected");

            shortInfo.OrderId = orderInfo.ID;
            shortInfo.CreationDate = orderInfo.Date;
            shortInfo.VesselId = orderInfo.VesselId;
            shortInfo.UserEMail = orderInfo.UserEMail;
            shortInfo.UserName = orderInfo.UserName;
            shortInfo.UserId = orderInfo.UserId;
            shortInfo.ApproverUserEMail = orderInfo.ApproverUserEMail;
            shortInfo.ApproverUserId = orderInfo.ApproverUserId;
            shortInfo.ApproverUserName = orderInfo.ApproverUserName;
            shortInfo.ProcessedDate = orderInfo.ProcessedDate;
            // Approval is always turned off here, whatever the order's state.
            shortInfo.CanApprove = false;
            shortInfo.Status = statusString;
        }

        /// <summary>
        /// Looks up a product's prices in the chart catalog. It returns null when the catalog, its
        /// product catalog or its geo index is missing, when no editions match, or when no edition
        /// has a geo-indexed entry with a Bounding.
        /// </summary>
        private static Dictionary<int, double> ConstructPriceFromCatalog(string groupCode, string typeCode, string productCode)
        {
            var cg = ChartCatalogManager.Instance.ChartCatalog != null ? ChartCatalogManager.Instance.ChartCatalog.GeoIndexedCatalog : null;
            ProductCatalog.ProductCatalog pc = ChartCatalogManager.Instance.ChartCatalog != null ? ChartCatalogManager.Instance.ChartCatalog.ProductCatalog : null;
            if (pc == null || cg == null)
            {
                return null;
            }

            var products = pc.FindProductEditions(groupCode, typeCode, productCode);
            if (products == null || products.Count < 1)
            {
                return null;
            }
            GeoIndexedChartCatalog.GeoIndexedProduct gip = null;
            // Editions are scanned from the last to the first, and the first one found with a
            // bounding is used. With three editions where only the first and second are indexed,
            // the second one supplies the costs.
            for (int k = products.Count - 1; 0 <= k; k--)
            {
                var cgp = cg.GetGeoIndexedProduct(products[k].ProductKey);
                if (cgp != null && null != cgp.Bounding)
                {
                    gip = cgp;
                    break;
                }
            }
            if (gip == null || gip.Product == null)
            {
                return null;
            }
            var product = gip.Product;

            // A missing cost table or missing period key gives 0, which ConstructPrice then leaves
            // out, so a product with only a 12 cost yields a single entry keyed 12.
            return ConstructPrice(product.Costs != null && product.Costs.ContainsKey(3) ? product.Costs[3] : 0,
                                  product.Costs != null && product.Costs.ContainsKey(6) ? product.Costs[6] : 0,
                                  product.Costs != null && product.Costs.ContainsKey(12) ? product.Costs[12] : 0);
        }

        /// <summary>
        /// Reads the three prices carried on the cell; a null cell gives null.
        /// </summary>
        private static Dictionary<int, double> ConstructPriceFromCell(CellOnRoute cell)
        {
            if (cell == null)
            {
                return null;
            }

            return ConstructPrice(cell.Price3, cell.Price6, cell.Price12);
        }

        /// <summary>
        /// Builds a dictionary keyed by the periods 3, 6 and 12. Only positive prices are kept, so
        /// callers can treat a missing key as no price.
        /// </summary>
        private static Dictionary<int, double> ConstructPrice(double price3, double price6, double price12)
        {
            var prices = new List<Tuple<int, double>>();
            prices.Add(Tuple.Create(3, price3));
            prices.Add(Tuple.Create(6, price6));
            prices.Add(Tuple.Create(12, price12));
            var price = new Dictionary<int, double>();
            foreach (var itemTuple in prices)
            {
                // Zero and negative prices are skipped. With price3 = 10, price6 = 0 and price12 =
                // 30 the result is {3: 10, 12: 30}, and with all three at 0 it is an empty
                // dictionary rather than null.
                if (itemTuple.Item2 > 0)
                {
                    price[itemTuple.Item1] = itemTuple.Item2;
                }
            }

            return price;
        }
    }
}
