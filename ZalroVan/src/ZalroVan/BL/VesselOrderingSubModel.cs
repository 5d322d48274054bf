using System.Collections.Generic;
using System.Linq;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL
{
    /// <summary>
    /// The data of the vessel's ordering tab: the product categories the vessel may order and its
    /// orders, with the calls that price a product, register an order and approve or reject one.
    /// The vessel model creates one per vessel detail and hands the previous one over on every
    /// reload.
    /// </summary>
    internal class VesselOrderingSubModel
    {
        private VesselModel _vesselModel;
        private ProductCategoriesAvailableForOrderingViewModel _productCategoriesAvailableForOrdering;

        public void Initialize(VesselModel vesselModel)
        {
            _vesselModel = vesselModel;
        }

        /// <summary>
        /// The categories stay those of the vessel, so the previous ones serve until Update
        /// reloads them.
        /// </summary>
        public void UpdateFromPrevious(VesselOrderingSubModel previousSubModel)
        {
            _productCategoriesAvailableForOrdering = previousSubModel?._productCategoriesAvailableForOrdering;
            Orders = previousSubModel?.Orders;
        }

        public void Update()
        {
            _productCategoriesAvailableForOrdering = UserConfigurationManager.Instance.GetProductCategoriesAvailableForOrdering(VesselId);
            UpdateOrders();
        }

        private int VesselId => _vesselModel.Vessel.Id.GetValueOrDefault();

        /// <summary>
        /// The groups and types the vessel may order; loaded on first use when no update has
        /// brought them yet, and never null.
        /// </summary>
        public ProductCategoriesAvailableForOrderingViewModel ProductCategoriesAvailableForOrdering
        {
            get
            {
                if (_productCategoriesAvailableForOrdering == null)
                    _productCategoriesAvailableForOrdering = UserConfigurationManager.Instance.GetProductCategoriesAvailableForOrdering(VesselId);
                return _productCategoriesAvailableForOrdering ?? new ProductCategoriesAvailableForOrderingViewModel { AvailableGroups = new List<GroupInfoViewModel>() };
            }
        }

        public List<OrderInformationShortViewModel> Orders { get; private set; }

        public void UpdateOrders()
        {
            Orders = UserConfigurationManager.Instance.GetOrdersInformationForVessel(VesselId);
        }

        public OrderInformationFullViewModel GetOrderFullInformation(int orderId)
        {
            return UserConfigurationManager.Instance.GetOrderFullInformation(VesselId, orderId);
        }

        /// <summary>
        /// The product's group with its price, for adding it to the order; null when it cannot be
        /// priced.
        /// </summary>
        public GroupOnRouteViewModel GetQuotationForProduct(global::ProductCatalog.Product.Key productKey, out string currency)
        {
            var key = new ProductKeyViewModel(productKey.ProductCode, productKey.ProductTypeCode, productKey.ProductGroupCode, productKey.EditionDate);
            return UserConfigurationManager.Instance.GetQuotationForProducts(VesselId, new List<ProductKeyViewModel> { key }, "AddProductToOrder", out currency)?.FirstOrDefault();
        }

        /// <summary>
        /// Registers the products of the cart that are to be ordered, each with its licensing
        /// period and quantity, for the routes given, as a new order or as the order modified
        /// (orderId); the orders list is reloaded afterwards.
        /// </summary>
        public OrderRegistrationStatus RegisterOrder(IEnumerable<GroupForOrderView> groups, List<int> routeIds, string qcOpArea, int? orderId)
        {
            var orderedGroups = GroupsForOrderViewHelper.GetGroupsInfo(groups, product => new ProductInformationViewModel(
                new Dictionary<string, object>
                {
                    { ProductInOrderPropertyNamesEnum.OrderingPeriodInMonth.ToString(), product.LicensingPeriodInMonths },
                    { ProductInOrderPropertyNamesEnum.OrderingQuantity.ToString(), product.Quantity },
                },
                product.ProductInformation.ProductCode, product.ProductInformation.EditionDate));
            if (orderedGroups == null)
                return null;

            var status = UserConfigurationManager.Instance.RegisterOrder(VesselId,
                new OrderingInformation(orderedGroups, routeIds?.Select(id => (int?)id).ToList(), qcOpArea) { OrderId = orderId });
            UpdateOrders();
            return status;
        }

        public ModificationResultEnum ApproveOrder(int orderId, out string message)
        {
            var result = UserConfigurationManager.Instance.ApproveOrder(VesselId, orderId, out message);
            UpdateOrders();
            return result;
        }

        public bool RejectOrder(int orderId, out string message)
        {
            var result = UserConfigurationManager.Instance.RejectOrder(VesselId, orderId, out message);
            UpdateOrders();
            return result;
        }
    }
}
