using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZalroVan.Auxiliary;
using ZalroVan.BL.Ordering;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.Tests.Ordering
{
    /// <summary>
    /// The ordering jobs through the program's transport and ordering models against the back-end
    /// stand-in: products found along a route and in a rectangle, a quotation of route files, an
    /// order registered, modified and approved, and the cart's cost. The cart keeps only the
    /// products that the chart catalog, loaded from the stand-in, lets be ordered.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class OrderingJobTests
    {
        private const int Aurora = 101;
        private const int Borealis = 102;
        private readonly IOnlineTransport _transport = OnlineSession.SignedIn();

        public OrderingJobTests()
        {
            ZalroVan.Tests.ProductCatalog.ProductCatalogLoaderTests.LoadServedCatalog();
        }

        private static List<ProductOnRouteViewModel> Products(ProductsResultViewModel result)
        {
            return new GetQuotationResultViewModel(result).GroupsOnRoute.SelectMany(g => g.TypesInfo).SelectMany(t => t.ProductsOnRoute).ToList();
        }

        [Fact]
        public void ProductsAreFoundAlongARouteAndInARectangle()
        {
            var alongRoute = Products(_transport.GetRouteQuotation(1)).Select(p => p.ProductCode).ToList();
            Assert.Contains("NL1NL01M", alongRoute);
            Assert.DoesNotContain("FR4FR301", alongRoute);
            var cart = Cart(_transport.GetRouteQuotation(1)).SelectMany(g => g.Products).ToList();
            Assert.Equal(alongRoute.OrderBy(c => c), cart.Select(p => p.Code).OrderBy(c => c));
            Assert.All(cart, p => Assert.True(p.CanBeOrdered));

            // The ordering tab's rectangle as SelectedProductsModel writes it (its SqlGeographyBuilder
            // needs SQL Server's native library, which Linux lacks).
            var polygons = new[] { "GEOMETRYCOLLECTION (POLYGON ((4.6 53.7, 4.6 53.1, 6.4 53.1, 6.4 53.7, 4.6 53.7)))" };
            var categories = _transport.GetProductCategoriesAvailableForOrdering(Aurora).AvailableGroups.ToArray();
            var inRectangle = Products(_transport.GetProductsForPolygons(Aurora, polygons, categories));
            Assert.Equal(new[] { "NL3NL05M" }, inRectangle.Select(p => p.ProductCode));
        }

        /// <summary>
        /// A route's products, quoted without a vessel id, are marked for the vessel the route
        /// belongs to: the Northwind Aurora's PAYS licence DE4DE22M is licensed, its expired
        /// DE2DE10M is not.
        /// </summary>
        [Fact]
        public void RouteProductsAreLicensedForTheRoutesVessel()
        {
            var products = Products(_transport.GetRouteQuotation(1));

            Assert.True(products.Single(p => p.ProductCode == "DE4DE22M").Licensed);
            Assert.False(products.Single(p => p.ProductCode == "DE2DE10M").Licensed);
        }

        /// <summary>
        /// The quotation tool's route file quotation: the products along the file's route priced for
        /// the period and currency chosen (the seed's 120 USD a year, for 6 months in EUR at 0.92).
        /// </summary>
        [Fact]
        public void RouteFileIsQuotedForThePeriodAndCurrencyChosen()
        {
            var quotation = new QuotationSubModel(EncDatabaseEnum.AVCS, 6, 1, "EUR", 5, false, new[] { new GroupInfoViewModel("ENC") });
            var parameters = (QuotationParametersForRoutesViewModel)quotation.QuotationParameters;
            parameters.Files = new List<FileInformationViewModel>
            {
                new FileInformationViewModel("Maas approach.json", Encoding.UTF8.GetBytes(
                    "{\"routes\":[{\"waypoints\":[{\"name\":\"A\",\"latitude\":52.0,\"longitude\":4.0},{\"name\":\"B\",\"latitude\":52.4,\"longitude\":4.3}]}]}"))
            };

            var result = _transport.GetQuotationForRouteFiles(parameters);

            Assert.Equal("EUR", result.Currency);
            Assert.Equal("Maas approach", Assert.Single(result.Routes).Name);
            var product = Assert.Single(result.GroupsOnRoute.SelectMany(g => g.TypesInfo).SelectMany(t => t.ProductsOnRoute));
            Assert.Equal("NL1NL01M", product.ProductCode);
            Assert.Equal(55.2, product.Price[6], 2);
        }

        /// <summary>
        /// The basket file that the quotation tool saves from its products is quoted again with the
        /// same products.
        /// </summary>
        [Fact]
        public void SavedBasketFileIsQuotedAgain()
        {
            var content = GroupsForOrderViewHelper.GetBasketFileContent(Cart(Aurora, "GB40001A", "NP100"));
            var quotation = new QuotationSubModel(EncDatabaseEnum.AVCS, 12, 1, "USD");

            var result = _transport.GetQuotationForBasketFile(new QuotationParametersForBasketFileViewModel
            {
                Content = content,
                DefaultLicensingPeriod = quotation.QuotationParameters.DefaultLicensingPeriod,
                DefaultQuantityForPhysicalProducts = quotation.QuotationParameters.DefaultQuantityForPhysicalProducts,
                ProductCategories = quotation.QuotationParameters.ProductCategories,
                WishedCurrency = quotation.QuotationParameters.WishedCurrency,
            });

            Assert.Equal(new[] { "GB40001A", "NP100" }, result.GroupsOnRoute.SelectMany(g => g.TypesInfo).SelectMany(t => t.ProductsOnRoute).Select(p => p.ProductCode).OrderBy(c => c));
        }

        /// <summary>
        /// An order from the cart (a product's period changed to 6 months) is registered, its PO
        /// set and its products read back with their periods, as the cart loads an order for
        /// modification; a pending order is approved.
        /// </summary>
        [Fact]
        public void OrderIsRegisteredModifiedAndApproved()
        {
            var cart = Cart(Aurora, "FR4FR301", "FI3FI401");
            cart.SelectMany(g => g.Products).Single(p => p.Code == "FI3FI401").LicensingPeriodInMonths = 6;
            var status = _transport.RegisterOrder(Aurora, new OrderingInformation(Ordered(cart), null, null));

            Assert.Equal(LicensesOrderingStatusEnum.Succeeded, status.LicensesOrderingStatus);
            var orderId = status.OrderId.Value;
            Assert.True(_transport.SetVesselOrderPo(Aurora, orderId, "PO-4711"));
            var order = _transport.GetOrderFullInformation(Aurora, orderId);
            Assert.Equal("PO-4711", order.Po);
            var key = cart.SelectMany(g => g.Products).Single(p => p.Code == "FI3FI401").ProductInformation.Key;
            Assert.Equal(6, ProductInformationHelper<ProductInOrderViewModel>.FindProductInCollection(order.GroupsInOrder, "TypesInOrder", "ProductsInOrder", key).OrderingPeriodInMonth);

            // The seed's order of the Northwind Crest waits for approval.
            Assert.True(Assert.Single(_transport.GetOrdersInformationForVessel(103), o => o.OrderId == 1).CanApprove);
            Assert.Equal(ModificationResultEnum.Set, _transport.ApproveOrder(103, 1, out _));
            Assert.StartsWith("Approved", Assert.Single(_transport.GetOrdersInformationForVessel(103), o => o.OrderId == 1).Status);
        }

        /// <summary>
        /// A route's cart ordered as VesselOrderingSubModel registers it: the Northwind Borealis
        /// holds route 3's GB40001A, so the order holds, and charges, only the product added to the
        /// route (SE3SE601), as the cart shows.
        /// </summary>
        [Fact]
        public void RouteCartOrderLeavesOutTheLicencesHeld()
        {
            Assert.True(_transport.SetRouteLicensingData(new RouteLicensingDataViewModel
                { RouteId = 3, CorridorWidth = 10, AdditionalProducts = new List<ProductKeyViewModel> { new ProductKeyViewModel("SE3SE601") } }));
            var cart = Cart(_transport.GetRouteQuotation(3));
            Assert.Contains("GB40001A", cart.SelectMany(g => g.Products).Select(p => p.Code));
            var toOrder = cart.SelectMany(g => g.ProductsForOrder).ToList();

            var status = _transport.RegisterOrder(Borealis, new OrderingInformation(Ordered(cart), new List<int?> { 3 }, null));

            Assert.Equal(LicensesOrderingStatusEnum.Succeeded, status.LicensesOrderingStatus);
            var order = _transport.GetOrderFullInformation(Borealis, status.OrderId.Value);
            Assert.Equal(new[] { "SE3SE601" }, toOrder.Select(p => p.Code));
            Assert.Equal(new[] { "SE3SE601" }, order.Items.SelectMany(g => g.Types).SelectMany(t => t.Products).Select(p => p.ProductCode));
            var report = Encoding.Latin1.GetString(_transport.GetVesselOrderReport(Borealis, status.OrderId.Value));
            Assert.Contains($"Total {toOrder.Sum(p => p.Price.Value).ToString("0.00", CultureInfo.InvariantCulture)} USD", report);
        }

        /// <summary>
        /// The cart's cost: unlicensed products count, an excluded one doesn't, nor do those the
        /// vessel holds (the seed's PAYS licence DE4DE22M and paper chart NP1).
        /// </summary>
        [Fact]
        public void CartCostSumsTheProductsToOrder()
        {
            var cart = Cart(Aurora, "NL3NL05M", "DE4DE22M", "SE3SE601", "NP1");
            cart.SelectMany(g => g.Products).Single(p => p.Code == "SE3SE601").Status = ProductForOrderViewModel.ProductStatus.ExcludedFromOrder;
            var cost = new CostInformationForSelectedProductsModel(cart, "USD");

            cost.RecalculateCostCommand.Execute(null);

            Assert.True(SpinWait.SpinUntil(() => !cost.IsCalculatingCost, TimeSpan.FromSeconds(10)));
            Assert.Equal("85 USD", cost.CostString);
        }

        /// <summary>
        /// The cart's products to order, each with its period and quantity, as VesselOrderingSubModel
        /// sends them.
        /// </summary>
        private static GroupInfoViewModel[] Ordered(List<GroupForOrderView> cart)
        {
            return GroupsForOrderViewHelper.GetGroupsInfo(cart, product => new ProductInformationViewModel(
                new Dictionary<string, object>
                {
                    { ProductInOrderPropertyNamesEnum.OrderingPeriodInMonth.ToString(), product.LicensingPeriodInMonths },
                    { ProductInOrderPropertyNamesEnum.OrderingQuantity.ToString(), product.Quantity },
                },
                product.ProductInformation.ProductCode, product.ProductInformation.EditionDate));
        }

        /// <summary>
        /// The cart as the ordering tab shows it, from the server's quotation of the products.
        /// </summary>
        private List<GroupForOrderView> Cart(int vesselId, params string[] codes)
        {
            return Cart(_transport.GetQuotationForProducts(vesselId, codes.Select(c => new ProductKeyViewModel(c)).ToList()));
        }

        private static List<GroupForOrderView> Cart(ProductsResultViewModel quotation)
        {
            return new GetQuotationResultViewModel(quotation).GroupsOnRoute.Select(g => new GroupForOrderView(g, null, null, NameDetailsFormat.Full, true)).ToList();
        }
    }
}
