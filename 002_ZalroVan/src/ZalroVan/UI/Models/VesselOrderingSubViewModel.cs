using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using ZalroVan.Auxiliary;
using ZalroVan.BL.Ordering;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's ordering tab (cart, orders, quotations). The vessel panel activates it with its tab and
    /// refreshes it through LazyUpdate. While it is active the chart catalog shows on the map and
    /// a click on a product adds it to the cart, or takes it out of the order or back in.
    /// </summary>
    internal class VesselOrderingSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;
        private ProductCatalogVisualState _productCatalogVisualState;
        private OrderModelModifier _orderModelModifier;
        private OrderSubViewModel _cart;
        private List<OrderInformationShortViewModel> _orders;
        private bool _isLoading;
        private SelectedProductsViewModel _productSelection;
        private readonly ICommand _selectionCompleteCommand;

        public VesselOrderingSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            RoutesViewModel = new RoutesViewModel(vesselViewModel);
            EditOrderCommand = new DelegateCommand(p => RunAndUpdate(() => EditOrder((int)p)));
            RegisterOrderCommand = new DelegateCommand(p => RunAndUpdate(RegisterOrder));
            ApproveOrderCommand = new DelegateCommand(p => RunAndUpdate(() => ShowResult(OrderingSubModel.ApproveOrder((int)p, out var message) != ModificationResultEnum.NotSet, "approved", message)));
            RejectOrderCommand = new DelegateCommand(p => RunAndUpdate(() => ShowResult(OrderingSubModel.RejectOrder((int)p, out var message), "rejected", message)));
            ProductClickCommand = new DelegateCommand(p => _orderModelModifier?.ProcessElement(((global::ProductCatalog.Product)p).ProductKey));
            OrderByRouteCommand = new DelegateCommand(p => RunAndUpdate(OrderByRoute));
            AddProductsFromFileCommand = new DelegateCommand(AddProductsFromFile, p => Cart != null);
            AddProductsFromCatalogCommand = new DelegateCommand(p => ShowProductList(new ProductFromCatalogViewModel(_selectionCompleteCommand, AddToCart,
                () => SelectedProductsModel.GetProductsFromCatalog(_vesselViewModel, IsProductInCart), _vesselViewModel)), p => Cart != null);
            AddRenewableProductsCommand = new DelegateCommand(p => ShowProductList(new ProductsFromRenewableViewModel(_selectionCompleteCommand,
                () => SelectedProductsModel.GeVesselRenewableProductByGroups(_vesselViewModel, OrderingSubModel.ProductCategoriesAvailableForOrdering.AvailableGroups.ToList(), IsProductInCart),
                _vesselViewModel, "Products to renew")), p => Cart != null);
            // A confirmed choice goes into the cart (the catalog list hands on its products itself).
            _selectionCompleteCommand = new DelegateCommand(p =>
            {
                var selection = ProductSelection;
                ProductSelection = null;
                if (p is bool && (bool)p && selection != null)
                    AddToCart(selection.GroupsOnRoute, selection.SelectedLicensePeriod, selection.PhysicalProductsQuantityDefValue, selection.Currency);
            });
        }

        public ICommand AddProductsFromFileCommand { get; private set; }

        public ICommand AddProductsFromCatalogCommand { get; private set; }

        public ICommand AddRenewableProductsCommand { get; private set; }

        /// <summary>
        /// The products offered for the cart (from a basket file, the catalog or for renewal) while
        /// the user chooses.
        /// </summary>
        public SelectedProductsViewModel ProductSelection
        {
            get { return _productSelection; }
            private set
            {
                _productSelection = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Puts the products along the routes selected in RoutesViewModel into the cart.
        /// </summary>
        public ICommand OrderByRouteCommand { get; private set; }

        /// <summary>
        /// Loads an order (its id is the parameter) into the cart for modification.
        /// </summary>
        public ICommand EditOrderCommand { get; private set; }

        public ICommand RegisterOrderCommand { get; private set; }

        public ICommand ApproveOrderCommand { get; private set; }

        public ICommand RejectOrderCommand { get; private set; }

        public ICommand ProductClickCommand { get; private set; }

        /// <summary>
        /// The vessel's routes with their licensing data, for ordering by route.
        /// </summary>
        public RoutesViewModel RoutesViewModel { get; private set; }

        public List<OrderInformationShortViewModel> Orders
        {
            get { return _orders; }
            private set
            {
                _orders = value;
                RaisePropertyChanged();
            }
        }

        public OrderSubViewModel Cart
        {
            get { return _cart; }
            private set
            {
                _cart = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                _isLoading = value;
                RaisePropertyChanged();
            }
        }

        private BL.VesselOrderingSubModel OrderingSubModel => _vesselViewModel.VesselModel.VesselOrderingSubModel;

        public void LazyUpdate()
        {
            if (IsActivated)
                RunAndUpdate(OrderingSubModel.Update);
        }

        protected override void ActivateInternal()
        {
            var visualState = CurrentConfiguration.Instance.ProductCatalogVisualState;
            _productCatalogVisualState = (ProductCatalogVisualState)visualState.Clone();
            visualState.ProductFilters = new ProductCatalogFilters(
                new ObservableCollection<IProductCatalogFilter> { new BasicProductCatalogFilter(true, true) },
                new List<MapLegendItem>
                {
                    new MapLegendItem(FeatureType.ChartPays, "ENC activated for PAYS (Pay-As-You-Sail)"),
                    new MapLegendItem(FeatureType.ChartNonPays, "ENC not activated for PAYS (Pay-As-You-Sail)\r\nand Paper Charts"),
                });
            visualState.ProductsEventsManager.ProductLeftButtonClickCommand = ProductClickCommand;
            // An order opened from a notification, for which the vessel panel switched to this tab,
            // is loaded into the cart once; the vessel panel then no longer switches for it.
            var states = AutoStatesStorage.Instance;
            int? storedOrderId = null;
            if (states.OrderId.HasValue && !states.IsOrderParameterUsed
                && states.VesselId.GetValueOrDefault(0) == _vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault())
            {
                storedOrderId = states.OrderId;
                states.IsOrderParameterUsed = true;
            }
            RunAndUpdate(() =>
            {
                OrderingSubModel.Update();
                if (storedOrderId.HasValue)
                    EditOrder(storedOrderId.Value);
            });
            // The routes list follows the vessel's routes sub-model from a fresh load on.
            RoutesViewModel.SubscribeToRoutesChangedEvent();
            RoutesViewModel.ActivationCommand.Execute(null);
            _vesselViewModel.VesselModel?.VesselRoutesSubModel?.UpdateRoutes();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            RoutesViewModel.DeactivationCommand.Execute(null);
            RoutesViewModel.UnsubscribeFromRoutesChangedEvent();
            var visualState = CurrentConfiguration.Instance.ProductCatalogVisualState;
            visualState.ProductsEventsManager.ProductLeftButtonClickCommand = null;
            if (_productCatalogVisualState != null)
                visualState.Reinitialize(_productCatalogVisualState);
            return true;
        }

        private void EditOrder(int orderId)
        {
            var model = new EditOrderModel(OrderingSubModel.GetOrderFullInformation(orderId));
            if (!model.Initialize().Result)
            {
                ShowResult(false, "loaded", null);
                return;
            }
            Application.Current.Dispatcher.Invoke(() => SetCart(model));
        }

        /// <summary>
        /// The products along the selected routes, with each route's exclusions and additions,
        /// in the widest of their corridors.
        /// </summary>
        private void OrderByRoute()
        {
            var routes = RoutesViewModel.SelectedRoutesForLicensing?.OfType<RouteViewModelForLicensing2>().ToList();
            if (routes == null || routes.Count == 0)
                return;
            var model = new OrderByRouteSubModel(routes.Select(r => Tuple.Create(r.RouteModel.Route, r.LicensingData)).ToList(),
                OrderingSubModel.ProductCategoriesAvailableForOrdering.AvailableGroups.ToArray(), 12, 1, routes.Max(r => r.CorridorWidth));
            if (!model.Initialize().Result)
            {
                ShowResult(false, "priced for the routes", null);
                return;
            }
            Application.Current.Dispatcher.Invoke(() => SetCart(model));
        }

        private void AddProductsFromFile(object parameter)
        {
            var dialog = new OpenFileDialog { Title = "Choose basket file", Filter = "Basket files (*.*)|*.*" };
            if (dialog.ShowDialog() != true)
                return;
            var selection = new ProductFromFileViewModel(_selectionCompleteCommand, _vesselViewModel, content =>
            {
                string currency;
                var groups = SelectedProductsModel.GetProductsFromBasketContent(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(), content, IsProductInCart, out currency);
                return Tuple.Create(groups, currency);
            });
            ProductSelection = selection;
            selection.GetProductsFromBasketFile(File.ReadAllText(dialog.FileName));
        }

        private void ShowProductList(ProductFromListViewModel selection)
        {
            ProductSelection = selection;
            selection.UpdateProductList();
        }

        private void AddToCart(List<GroupOnRouteViewModel> groups, int licensingPeriod, int quantity, string currency)
        {
            _orderModelModifier?.AddProductsToOrder(groups, null, licensingPeriod, quantity, currency);
        }

        private bool IsProductInCart(global::ProductCatalog.Product.Key key)
        {
            return Cart?.Groups.Any(g => g.FindProduct(key) != null) == true;
        }

        private void SetCart(OrderSubModel model)
        {
            Cart = new OrderSubViewModel(model, null);
            _orderModelModifier = new OrderModelModifier(Cart, _vesselViewModel,
                key =>
                {
                    var product = FindCatalogProduct(key);
                    return product == null ? null : new OrderModelModifier.Parameters(product, 12, 1, null);
                },
                message => MessageBoxEx.ShowDialog(message, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error));
        }

        private static global::ProductCatalog.Product FindCatalogProduct(global::ProductCatalog.Product.Key key)
        {
            return BL.ChartCatalog.ChartCatalogManager.Instance.ChartCatalog?.ProductCatalog?.FindProduct(key);
        }

        /// <summary>
        /// Registers the cart (with its routes when it came from them); the user is told the
        /// order's number and may have its details sent to the vessel.
        /// </summary>
        private void RegisterOrder()
        {
            var cart = Cart;
            if (cart == null)
                return;
            var routeIds = cart.SubModel.Routes?.Select(r => r.ID).ToList();
            // The routes keep the products the user excluded or added, for their next order.
            (cart.SubModel as OrderByRouteSubModel)?.SaveRouteLicensingDataForOrder(cart.Groups);
            var status = OrderingSubModel.RegisterOrder(cart.Groups, routeIds, null);
            if (status == null || status.LicensesOrderingStatus != LicensesOrderingStatusEnum.Succeeded)
            {
                ShowResult(false, "registered", status?.Message);
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                Cart = null;
                _orderModelModifier = null;
                var box = new OrderCompletionMessageBox { Message = $"Order {status.OrderId} is registered." };
                if (box.ShowDialog() == true && box.IsSendOrderDetails)
                    Task.Run(() => UserConfigurationManager.Instance.SendOrderReportsToVesselMail(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(), status.OrderId.GetValueOrDefault()));
            });
        }

        private static void ShowResult(bool isSuccess, string action, string message)
        {
            if (isSuccess)
                return;
            MessageBoxEx.ShowDialog($"The order could not be {action}." + (string.IsNullOrEmpty(message) ? string.Empty : "\r\n" + message),
                "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
        }

        /// <summary>
        /// Runs the call off the UI thread, then shows the vessel's orders as they are now.
        /// </summary>
        private void RunAndUpdate(Action action)
        {
            IsLoading = true;
            Task.Run(() =>
            {
                try
                {
                    action();
                    Orders = OrderingSubModel.Orders;
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LoggingType.Error, "[VesselOrderingSubViewModel]", string.Empty, e);
                }
                finally
                {
                    IsLoading = false;
                }
            });
        }
    }
}
