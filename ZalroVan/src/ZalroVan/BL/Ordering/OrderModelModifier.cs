/*
 * Adds catalogue products to an order on a background STA task and toggles products already in it.
 * ProcessElement looks a key up across the sub-view model's groups. A found product is toggled
 * into or out of the order and selected, while an unknown key is turned into Parameters by the
 * supplied function and passed to AddProductToOrder. Both add paths check the quotation currency
 * against the order's currency, adopting it if the order has none, then build order view models
 * and hand them to the UI dispatcher. IsAddingProduct blocks further adds and toggles until it is
 * cleared on success or on a failure path.
 */
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using ProductCatalog;

namespace ZalroVan.BL.Ordering
{
    class OrderModelModifier : INotifyPropertyChanged
    {
        /// <summary>
        /// Carries the inputs for a single add: the catalogue product, the defaults applied to its
        /// route entries, and an optional route id.
        /// </summary>
        public class Parameters
        {
            public Parameters(Product product, int defaultLicensingPeriod, int defaultQuantity, int? routeId)
            {
                this.Product = product;
                this.DefaultLicensingPeriod = defaultLicensingPeriod;
                this.DefaultQuantity = defaultQuantity;
                this.RouteId = routeId;
            }

            public int DefaultQuantity { get; private set; }
            public int DefaultLicensingPeriod { get; private set; }
            public int? RouteId { get; private set; }
            public Product Product { get; private set; }
        }

        private bool _isAddingProduct;
        /// <summary>
        /// Receives the user-facing error text on each failure path of the two add methods.
        /// </summary>
        private readonly Action<string> _errorAction;
        /// <summary>
        /// Maps a key that is found in no group to the Parameters for adding it. A null result
        /// makes AddProductToOrder return without doing anything.
        /// </summary>
        private readonly Func<Product.Key, Parameters> _postFunc;
        private readonly OrderSubViewModel _subViewModel;
        private readonly VesselViewModel _vesselViewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public OrderModelModifier(OrderSubViewModel subViewModel,
            VesselViewModel vesselViewModel, Func<Product.Key, Parameters> postFunc, Action<string> errorAction)
        {
            _subViewModel = subViewModel;
            _postFunc = postFunc;
            _errorAction = errorAction;
            _vesselViewModel = vesselViewModel;
        }

        public bool IsAddingProduct
        {
            get { return _isAddingProduct; }
            private set
            {
                if (_isAddingProduct != value)
                {
                    _isAddingProduct = value;
                    RaisePropertyChanged();
                }
            }

        }
        
        /// <summary>
        /// Returns at once while an add is in progress or when there are no groups.
        /// </summary>
        public void ProcessElement(Product.Key productKey)
        {
            if (IsAddingProduct)
                return;

            var groups = _subViewModel.Groups;
            if (groups == null)
                return;

            ProductForOrderViewModel productViewModel = null;
            // Scans the groups in order and stops at the first match, whose index becomes the
            // selected tab. If a key appeared in two groups, only the earlier one would be
            // toggled.
            for (var i = 0; i < groups.Count; i ++)
            {
                var product = groups[i].FindProduct(productKey);
                if (product != null)
                {
                    _subViewModel.SelectedTabIndex = i;
                    // If the found item is not a ProductForOrderViewModel, productViewModel stays
                    // null and the key goes down the add path as if it were new.
                    productViewModel = product as ProductForOrderViewModel;
                    break;
                }
            }

            GroupForOrderView currentGroup;
            if (productViewModel != null)
            {
                // Reading the group back through SelectedTabIndex depends on the loop having set
                // that index to the matching group.
                currentGroup = _subViewModel.Groups[_subViewModel.SelectedTabIndex];

                // && binds tighter than ||, so Licensed counts only for additional products. Expiring
                // products keep their status here and are only selected.
                if (ProductForOrderViewModel.ProductStatus.Unlicensed == productViewModel.Status || 
                    ProductForOrderViewModel.ProductStatus.Licensed == productViewModel.Status && productViewModel.IsAdditional)
                {
                    if (!productViewModel.IsAdditional)
                    {
                        productViewModel.Status = ProductForOrderViewModel.ProductStatus.ExcludedFromOrder;
                    }
                    else
                    {
                        // Additional products are removed outright rather than marked excluded.
                        // The method then returns without setting a selection, since the product
                        // no longer sits in the group.
                        GroupForOrderViewsContainerHelper.RemoveProductViewModels(_subViewModel.Groups, 
                            new List<ProductForOrderViewModel>() {productViewModel}, false);
                        return;
                    }
                }
                else if (ProductForOrderViewModel.ProductStatus.ExcludedFromOrder == productViewModel.Status)
                {
                    productViewModel.Status = ProductForOrderViewModel.ProductStatus.Unlicensed;
                }

                // Makes this single product the group's whole selection, whatever was selected
                // before.
                currentGroup.SelectedProductsForOrdering = new List<ProductForOrderViewModel> { productViewModel };

                return;
            }

            var parameters = _postFunc.Invoke(productKey);
            AddProductToOrder(parameters);
            return;
        }

        /// <summary>
        /// Adds every orderable product from the supplied route groups in one background task. The
        /// currency argument is either adopted as the order currency or compared with it.
        /// </summary>
        public void AddProductsToOrder(IEnumerable<GroupOnRouteViewModel> groupsOnRoute, 
            int? routeId, int defaultLicensingPeriod, int defQuantity, string currency)
        {
            if (IsAddingProduct)
                return;

            // Set before the task starts, so a second call made before the task runs is rejected.
            IsAddingProduct = true;

            Utils.StartStaTask(() =>
            {
                try
                {
                    if (groupsOnRoute == null)
                    {
                        _errorAction("Failed to add products to the order");
                        IsAddingProduct = false;
                        return;
                    }

                    // An order with no currency takes the first one supplied. Later adds must
                    // match it ignoring case: "eur" against "EUR" passes, while any other currency
                    // aborts the add with an error.
                    if (string.IsNullOrWhiteSpace(_subViewModel.Currency))
                    {
                        _subViewModel.Currency = currency;
                    }
                    else if (string.Compare(currency, _subViewModel.Currency, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        _errorAction("Failed to add products to the order: inconsistent state");
                        IsAddingProduct = false;
                        return;
                    }

                    var models = ConstructListOfModels(groupsOnRoute, routeId, defaultLicensingPeriod, defQuantity);

                    // The group collections change only inside the dispatcher callback.
                    // IsAddingProduct is cleared there so that the flag also covers the UI update.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GroupForOrderViewsContainerHelper.AddProductViewModels(_subViewModel.Groups, models);

                        IsAddingProduct = false;
                    }),
                    new object[] { });
                }
                catch (Exception)
                {
                    // Any exception while checking or building the models reports an error and
                    // clears the flag, so later adds are not blocked.
                    _errorAction("Failed to add cell to the order");
                    IsAddingProduct = false;
                }
            });
        }

        public void AddProductToOrder(Parameters parameters)
        {
            if(IsAddingProduct || parameters == null)
                return;

            IsAddingProduct = true;

            Utils.StartStaTask(() =>
            {
                try
                {
                    var product = parameters.Product;

                    string currency;
                    // The quotation lookup for the product's key also yields its currency. A null
                    // result ends the add with an error that names the product code.
                    var groupOnRouteViewModel = _vesselViewModel.VesselModel.VesselOrderingSubModel.GetQuotationForProduct(product.ProductKey, out currency);
                    if (groupOnRouteViewModel == null)
                    {
                        _errorAction(string.Format("Failed to add product {0} to the order", product.ProductKey.ProductCode));
                        IsAddingProduct = false;
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(_subViewModel.Currency))
                    {
                        _subViewModel.Currency = currency;
                    }
                    else if (string.Compare(currency, _subViewModel.Currency, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        _errorAction(string.Format("Failed to add product {0} to the order: inconsistent state", product.ProductKey.ProductCode));
                        IsAddingProduct = false;
                        return;
                    }

                    // The single quoted group is wrapped in an array so that both add paths share
                    // ConstructListOfModels.
                    var models = ConstructListOfModels(new[] {groupOnRouteViewModel}, parameters.RouteId,
                        parameters.DefaultLicensingPeriod, parameters.DefaultQuantity);

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            GroupForOrderViewsContainerHelper.AddProductViewModels(_subViewModel.Groups, models);

                            IsAddingProduct = false;
                        }),
                        new object[] {});
                }
                catch (Exception)
                {
                    _errorAction("Failed to add product to the order");
                    IsAddingProduct = false;
                }
            });
        }

        /// <summary>
        /// Walks groups, then their types, then the products on the route. It skips null groups and
        /// types and those with no child list, and returns only the models whose CanBeOrdered is
        /// true.
        /// </summary>
        private List<ProductForOrderViewModel> ConstructListOfModels(
            IEnumerable<GroupOnRouteViewModel> groupsOnRoute, int? routeId, int defaultLicensingPeriod, int defQuantity)
        {
            var result = new List<ProductForOrderViewModel>();

            foreach (var groupOnRouteViewModel in groupsOnRoute)
            {
                if (groupOnRouteViewModel == null || groupOnRouteViewModel.TypesInfo == null)
                    continue;

                foreach (var typeOnRouteViewModel in groupOnRouteViewModel.TypesInfo)
                {
                    if (typeOnRouteViewModel == null || typeOnRouteViewModel.ProductsOnRoute == null)
                        continue;

                    foreach (var productOnRouteViewModel in typeOnRouteViewModel.ProductsOnRoute)
                    {
                        if (routeId != null)
                        {
                            // When a route id is given, it is appended to each on-route product's
                            // route list before the order model is built from that product.
                            productOnRouteViewModel.RoutesId.Add(routeId.Value);
                        }

                        // The defaults are applied to the on-route product itself, so they reach
                        // the order model through its constructor.
                        productOnRouteViewModel.InvalidateLicensingPeriod(defaultLicensingPeriod, false);
                        productOnRouteViewModel.InvalidateQuantity(defQuantity);

                        var m = new ProductForOrderViewModel(productOnRouteViewModel);
                        // Products that cannot be ordered are dropped without an error, so an add
                        // can end with an empty list.
                        if (m.CanBeOrdered)
                            result.Add(m);
                    }
                }
            }

            return result;
        }

        // NOTIFICATION
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the event to a local before the null check keeps the call from failing if
            // the last handler unsubscribes between the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
