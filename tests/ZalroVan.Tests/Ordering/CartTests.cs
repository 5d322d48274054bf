using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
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
    /// The ordering jobs against the back-end stand-in: the renewal candidates of the
    /// portfolio, a basket into an empty cart, and an order modified as itself. The cart's products
    /// are those of the chart catalog that the stand-in serves.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class CartTests
    {
        private const int Aurora = 101;
        private const int Crest = 103;
        private readonly IOnlineTransport _transport = OnlineSession.SignedIn();

        public CartTests()
        {
            ZalroVan.Tests.ProductCatalog.ProductCatalogLoaderTests.LoadServedCatalog();
        }

        /// <summary>
        /// The Northwind Aurora's time-limited licences are offered for renewal, the expired
        /// DE2DE10M among them with its expiry and state; its PAYS DE4DE22M and paper NP1 are not.
        /// </summary>
        [Fact]
        public void RenewalCandidatesComeFromThePortfolio()
        {
            var products = _transport.GetVesselPortfolio(Aurora).SelectMany(g => g.Types).SelectMany(t => t.Products).ToList();

            // Other tests' orders may add licences to the seed's.
            var candidates = products.Where(p => (bool?)p.GetValue(nameof(ZalroVan.PortalService.PortfolioProductInfo.IsRenewable)) == true).Select(p => p.ProductCode).ToList();
            Assert.Contains("DE2DE10M", candidates);
            Assert.Contains("NL1NL01M", candidates);
            Assert.DoesNotContain("NP1", candidates);
            Assert.DoesNotContain("DE4DE22M", candidates);
            var expired = products.Single(p => p.ProductCode == "DE2DE10M");
            Assert.Equal(true, expired.GetValue(nameof(ZalroVan.PortalService.PortfolioProductInfo.IsExpired)));
            Assert.Equal(new DateTime(2025, 1, 31), expired.GetValue(nameof(ZalroVan.PortalService.PortfolioProductInfo.ExpiryDate)));
            Assert.Equal("Expired", Assert.Single(((Newtonsoft.Json.Linq.JObject)expired.GetValue(nameof(ZalroVan.PortalService.PortfolioProductInfo.Status))).Properties()).Name);
        }

        /// <summary>
        /// A basket file (as the quotation tool saves it) goes into a cart started empty: each
        /// product brings its group and type, so none is dropped and each is found for a click.
        /// </summary>
        [Fact]
        public void ABasketGoesIntoAnEmptyCart()
        {
            var offered = new GetQuotationResultViewModel(_transport.GetQuotationForProducts(Aurora, new[] { "GB40001A", "NP100", "SE3SE601" }.Select(c => new ProductKeyViewModel(c)).ToList()))
                .GroupsOnRoute.Select(g => new GroupForOrderView(g, null, null)).ToList();
            var basket = new GetQuotationResultViewModel(_transport.GetProductsFromBasketContent(Aurora, GroupsForOrderViewHelper.GetBasketFileContent(offered))).GroupsOnRoute;
            var model = new NewOrderSubModel();
            Assert.True(model.Initialize().Result);
            var cart = new OrderSubViewModel(model, null);

            GroupForOrderViewsContainerHelper.AddProductViewModels(cart.Groups,
                basket.SelectMany(g => g.TypesInfo).SelectMany(t => t.ProductsOnRoute).Select(p => new ProductForOrderViewModel(p)).ToList());

            Assert.Equal(new[] { "GB40001A", "NP100", "SE3SE601" }, cart.Groups.SelectMany(g => g.Products).Select(p => p.Code).OrderBy(c => c));
            var enc = cart.Groups.Single(g => g.Code == "ENC");
            Assert.Equal(new[] { "AVCS", "PRIMAR" }, enc.Types.Select(t => t.Code).OrderBy(c => c));
            Assert.NotNull(enc.FindProduct(enc.Products.Single(p => p.Code == "SE3SE601").ProductKey));
        }

        /// <summary>
        /// A group that the server sends without types has no products, and a product looked up
        /// in it is not found there.
        /// </summary>
        [Fact]
        public void AGroupWithoutTypesHoldsNoProducts()
        {
            var group = new GroupForOrderView(new GroupOnRouteViewModel("ENC"), null, null);

            Assert.Empty(group.Products);
            Assert.Empty(group.ProductsForOrder);
            Assert.Null(group.FindProduct(new global::ProductCatalog.Product.Key("ENC", "AVCS", "GB40001A", null)));
        }

        /// <summary>
        /// The seed's pending order of the Northwind Crest, loaded for modification and saved with
        /// one more product, stays that order; it is delivered (it holds paper) to the port the
        /// vessel was bound for.
        /// </summary>
        [Fact]
        public void ModifyKeepsTheOrdersId()
        {
            var order = _transport.GetOrderFullInformation(Crest, 2);
            Assert.Contains(order.DeliveryInformation.City, new[] { "Genoa", "Marseille" });
            var groups = order.Items.ToList();
            groups.Single(g => g.GroupCode == "ENC").Types.Single().Products.Add(new ProductInformationViewModel(
                new Dictionary<string, object> { { ProductInOrderPropertyNamesEnum.OrderingPeriodInMonth.ToString(), 6 } }, "NL3NL05M", null));
            var ordersBefore = _transport.GetOrdersInformationForVessel(Crest).Count;

            var status = _transport.RegisterOrder(Crest, new OrderingInformation(groups, null, null) { OrderId = order.OrderId });

            Assert.Equal(2, status.OrderId);
            Assert.Equal(ordersBefore, _transport.GetOrdersInformationForVessel(Crest).Count);
            var saved = _transport.GetOrderFullInformation(Crest, 2);
            Assert.Equal(new[] { "DE4DE22M", "NL3NL05M", "NP100" }, saved.Items.SelectMany(g => g.Types).SelectMany(t => t.Products).Select(p => p.ProductCode).OrderBy(c => c));
            // Approved with the modification, it is no longer open to another.
            Assert.Equal(LicensesOrderingStatusEnum.InvalidRequest, _transport.RegisterOrder(Crest, new OrderingInformation(groups, null, null) { OrderId = 2 }).LicensesOrderingStatus);
        }
    }
}
