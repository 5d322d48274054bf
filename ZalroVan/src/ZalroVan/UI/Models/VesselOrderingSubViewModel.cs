using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MapControl;
using Microsoft.Win32;
using ZalroVan.Auxiliary;
using ZalroVan.BL.Ordering;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models.Ordering;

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
        private ModifyOrderModel _cartModification;
        private List<OrderInformationShortViewModel> _orders;
        private bool _isLoading;
        private SelectedProductsViewModel _productSelection;
        private readonly ICommand _selectionCompleteCommand;
        private bool _isSelectingRectangle;
        private OrderInformationFullViewModel _orderDetails;
        private List<GroupInOrderView> _orderGroups;
        private OrderPoViewModel _orderPo;
        private DeliveryInformationView _deliveryInformation;

        public VesselOrderingSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            RoutesViewModel = new RoutesViewModel(vesselViewModel);
            EditOrderCommand = new DelegateCommand(p => RunAndUpdate(() => EditOrder((int)p)));
            RegisterOrderCommand = new DelegateCommand(p => RunAndUpdate(RegisterOrder));
            ApproveOrderCommand = new DelegateCommand(p => RunAndUpdate(() => ShowResult(OrderingSubModel.ApproveOrder((int)p, out var message) != ModificationResultEnum.NotSet, "approved", message)));
            RejectOrderCommand = new DelegateCommand(p => RunAndUpdate(() => ShowResult(OrderingSubModel.RejectOrder((int)p, out var message), "rejected", message)));
            ProductClickCommand = new DelegateCommand(p => CartModifier().ProcessElement(((global::ProductCatalog.Product)p).ProductKey));
            OrderByRouteCommand = new DelegateCommand(p => RunAndUpdate(OrderByRoute));
            AddProductsFromFileCommand = new DelegateCommand(AddProductsFromFile);
            AddProductsFromCatalogCommand = new DelegateCommand(p => ShowProductList(new ProductFromCatalogViewModel(_selectionCompleteCommand, AddToCart,
                () => SelectedProductsModel.GetProductsFromCatalog(_vesselViewModel, IsProductInCart), _vesselViewModel)));
            AddRenewableProductsCommand = new DelegateCommand(p => ShowProductList(new ProductsFromRenewableViewModel(_selectionCompleteCommand,
                () => SelectedProductsModel.GeVesselRenewableProductByGroups(_vesselViewModel, OrderingSubModel.ProductCategoriesAvailableForOrdering.AvailableGroups.ToList(), IsProductInCart),
                _vesselViewModel, "Products to renew")));
            AddProductsInRectangleCommand = new DelegateCommand(p => AddProductsInRectangle((LocationRect)p));
            ShowOrderDetailsCommand = new DelegateCommand(p => RunAndUpdate(() => ShowOrderDetails((int)p)));
            CloseOrderDetailsCommand = new DelegateCommand(p => ShowOrderDetails(null, null));
            EditPoCommand = new DelegateCommand(p => OrderPo = new OrderPoViewModel(OrderDetails, new DelegateCommand(q => OrderPo = null), po =>
            {
                OrderDetails.Po = po;
                RaisePropertyChanged(nameof(OrderDetails));
            }));
            ShowDeliveryInformationCommand = new DelegateCommand(p => DeliveryInformation = new DeliveryInformationView(OrderDetails, new DelegateCommand(q => DeliveryInformation = null)),
                p => OrderDetails?.DeliveryInformation != null);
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
        /// While set, a rectangle drawn on the map (OrderingSelectionMapLayer) is handed to
        /// AddProductsInRectangleCommand instead of the map being panned.
        /// </summary>
        public bool IsSelectingRectangle
        {
            get { return _isSelectingRectangle; }
            set
            {
                _isSelectingRectangle = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Offers the products under the rectangle drawn on the map (the parameter, a LocationRect)
        /// for the cart.
        /// </summary>
        public ICommand AddProductsInRectangleCommand { get; private set; }

        /// <summary>
        /// Shows an order of the list (its id is the parameter) with its PO, delivery and products.
        /// </summary>
        public ICommand ShowOrderDetailsCommand { get; private set; }

        public ICommand CloseOrderDetailsCommand { get; private set; }

        public ICommand EditPoCommand { get; private set; }

        public ICommand ShowDeliveryInformationCommand { get; private set; }

        public OrderInformationFullViewModel OrderDetails
        {
            get { return _orderDetails; }
            private set
            {
                _orderDetails = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The products of the order shown, by group, with their changes in approval.
        /// </summary>
        public List<GroupInOrderView> OrderGroups
        {
            get { return _orderGroups; }
            private set
            {
                _orderGroups = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The PO of the order shown, while it is being edited.
        /// </summary>
        public OrderPoViewModel OrderPo
        {
            get { return _orderPo; }
            private set
            {
                _orderPo = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The delivery of the order shown, while it is open.
        /// </summary>
        public DeliveryInformationView DeliveryInformation
        {
            get { return _deliveryInformation; }
            private set
            {
                _deliveryInformation = value;
                RaisePropertyChanged();
            }
        }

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

        /// <summary>
        /// Include and Exclude for the products selected in the cart's groups.
        /// </summary>
        public ModifyOrderModel CartModification
        {
            get { return _cartModification; }
            private set
            {
                _cartModification = value;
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
            visualState.ProductFilters = GetCatalogFilters();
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
                try
                {
                    OrderingSubModel.Update();
                    if (storedOrderId.HasValue)
                        EditOrder(storedOrderId.Value);
                }
                finally
                {
                    // The action shown from a notification ends once its order is in the cart (or
                    // failed to load): the UI locked for it is let go, on the UI thread.
                    if (storedOrderId.HasValue)
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => AutoStatesStorage.Instance.IsShowingAction = false));
                }
            });
            // The routes list follows the vessel's routes sub-model from a fresh load on.
            RoutesViewModel.SubscribeToRoutesChangedEvent();
            RoutesViewModel.ActivationCommand.Execute(null);
            _vesselViewModel.VesselModel?.VesselRoutesSubModel?.UpdateRoutes();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            IsSelectingRectangle = false;
            ShowOrderDetails(null, null);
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

        private void AddProductsInRectangle(LocationRect rect)
        {
            IsSelectingRectangle = false;
            var selection = new ProductForRectangleViewModel(_selectionCompleteCommand, _vesselViewModel, (locationRect, groups) =>
            {
                string currency;
                var found = SelectedProductsModel.GetProductsByRectangle(locationRect, _vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(), groups, IsProductInCart, out currency);
                return Tuple.Create(found, currency);
            });
            ProductSelection = selection;
            selection.GetProductsByLocationRect(rect, OrderingSubModel.ProductCategoriesAvailableForOrdering.AvailableGroups.ToArray());
        }

        private void ShowOrderDetails(int orderId)
        {
            var order = OrderingSubModel.GetOrderFullInformation(orderId);
            if (order == null)
            {
                ShowResult(false, "loaded", null);
                return;
            }
            var groups = order.GroupsInOrder?.Select(g => new GroupInOrderView(g, null, null, NameDetailsFormat.Full)).ToList();
            Application.Current.Dispatcher.Invoke(() => ShowOrderDetails(order, groups));
        }

        /// <summary>
        /// While an order is shown the map shows only its products (not those excluded in
        /// approval); without one, the chart catalog as the tab shows it.
        /// </summary>
        private void ShowOrderDetails(OrderInformationFullViewModel order, List<GroupInOrderView> groups)
        {
            OrderPo = null;
            DeliveryInformation = null;
            OrderGroups = groups;
            OrderDetails = order;
            CurrentConfiguration.Instance.ProductCatalogVisualState.ProductFilters = order == null ? GetCatalogFilters() : new ProductCatalogFilters(
                new ObservableCollection<IProductCatalogFilter>
                {
                    new ProductInOrderFilter(groups?.Where(g => g.TypesInOrder != null).SelectMany(g => g.TypesInOrder).SelectMany(t => t.ProductsInOrder).ToList(),
                        ProductsFilteringMode.ShowOnlyListed, false)
                },
                new List<MapLegendItem> { new MapLegendItem(FeatureType.LicensedCell, "Product of the order") });
        }

        private static ProductCatalogFilters GetCatalogFilters()
        {
            return new ProductCatalogFilters(
                new ObservableCollection<IProductCatalogFilter> { new BasicProductCatalogFilter(true, true) },
                new List<MapLegendItem>
                {
                    new MapLegendItem(FeatureType.ChartPays, "ENC activated for PAYS (Pay-As-You-Sail)"),
                    new MapLegendItem(FeatureType.ChartNonPays, "ENC not activated for PAYS (Pay-As-You-Sail)\r\nand Paper Charts"),
                });
        }

        private void ShowProductList(ProductFromListViewModel selection)
        {
            ProductSelection = selection;
            selection.UpdateProductList();
        }

        private void AddToCart(List<GroupOnRouteViewModel> groups, int licensingPeriod, int quantity, string currency)
        {
            CartModifier().AddProductsToOrder(groups, null, licensingPeriod, quantity, currency);
        }

        /// <summary>
        /// Where there is no cart yet, an empty one is started for the products chosen.
        /// </summary>
        private OrderModelModifier CartModifier()
        {
            if (_orderModelModifier == null)
            {
                var model = new NewOrderSubModel();
                model.Initialize();
                SetCart(model);
            }
            return _orderModelModifier;
        }

        private bool IsProductInCart(global::ProductCatalog.Product.Key key)
        {
            return Cart?.Groups.Any(g => g.FindProduct(key) != null) == true;
        }

        private void SetCart(OrderSubModel model)
        {
            var cart = new OrderSubViewModel(model, null);
            Cart = cart;
            // Include and Exclude follow the groups the cart holds, also those that join it later.
            CartModification = new ModifyOrderModel(cart);
            cart.Groups.ListChanged += (sender, e) =>
            {
                if (e.ListChangedType == ListChangedType.ItemAdded && Cart == cart)
                    CartModification = new ModifyOrderModel(cart);
            };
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
        /// Registers the cart (with its routes when it came from them), as the order it was loaded
        /// from when that is being modified; the user is told the order's number and may have its
        /// details sent to the vessel and the charts' update requested.
        /// </summary>
        private void RegisterOrder()
        {
            var cart = Cart;
            if (cart == null)
                return;
            var routeIds = cart.SubModel.Routes?.Select(r => r.ID).ToList();
            // The routes keep the products the user excluded or added, for their next order.
            (cart.SubModel as OrderByRouteSubModel)?.SaveRouteLicensingDataForOrder(cart.Groups);
            var status = OrderingSubModel.RegisterOrder(cart.Groups, routeIds, null, (cart.SubModel as EditOrderModel)?.EditingOrder?.OrderId);
            // An order that waits for approval is registered as well.
            var isWaitingForApproval = status?.LicensesOrderingStatus == LicensesOrderingStatusEnum.SentForConfirmation;
            if (status == null || status.LicensesOrderingStatus != LicensesOrderingStatusEnum.Succeeded && !isWaitingForApproval)
            {
                ShowResult(false, "registered", status?.Message);
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                Cart = null;
                CartModification = null;
                _orderModelModifier = null;
                var vesselDetail = _vesselViewModel.VesselModel.VesselDetail;
                var box = new OrderCompletionMessageBox
                {
                    Message = $"Order {status.OrderId} is registered" + (isWaitingForApproval ? " and waits for approval." : "."),
                    // The charts' update that the NavBox did not get by itself may be requested by
                    // hand where the vessel allows it, as after saving the operational area.
                    IsChartUpdateCommandVisible = (status.ModificationResultValue == ModificationResultEnum.SetAutoNavBoxNotSent
                                                   || status.ModificationResultValue == ModificationResultEnum.SetManualNavBox)
                                                  && vesselDetail != null && vesselDetail.CanUpdateNavBoxManually,
                };
                if (box.ShowDialog() != true)
                    return;
                if (box.IsSendOrderDetails)
                    Task.Run(() => UserConfigurationManager.Instance.SendOrderReportsToVesselMail(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(), status.OrderId.GetValueOrDefault()));
                if (box.IsSendChartUpdateCommand)
                    _vesselViewModel.VesselReportsSubViewModel.SendNavBoxUpdateCommand.Execute(null);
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
