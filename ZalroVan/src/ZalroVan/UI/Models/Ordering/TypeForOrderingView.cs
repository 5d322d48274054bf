/*
 * Holds the products of one product type for ordering, sorted by code, and keeps the count totals
 * in NameDetails current. Every change to the Products binding list, whether a bulk add or remove
 * or a product's Status or Quantity change, passes through OnListChanged. That handler rebuilds
 * the base ProductsList copy when needed, recounts, and raises a Products change that the group
 * view listens for.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models.Ordering
{
    public class TypeForOrderingView : TypeInfoView
    {
        private string _nameDetails;
        private readonly NameDetailsFormat _format;
        private readonly TypeOnRouteViewModel _typeOnRoute;

        public TypeForOrderingView(TypeOnRouteViewModel typeOnRoute, NameDetailsFormat format = NameDetailsFormat.Full, bool isShowUnavailableForOrderProducts = false)
            : base(typeOnRoute)
        {
            _typeOnRoute = typeOnRoute;
            _format = format;
            EstablishProducts(isShowUnavailableForOrderProducts);
        }

        public int ProductForOrderCount { get; private set; }

        public int TotalProductCount { get; private set; }

        public BindingList<ProductForOrderViewModel> Products { get; private set; }

        public string Code
        {
            get { return _typeOnRoute?.TypeCode; }
        }

        /// <summary>
        /// Orderable means unlicensed or expiring; the result is null only when Products is null.
        /// </summary>
        public List<ProductForOrderViewModel> ProductsForOrder
        {
            get
            {
                var products = Products;
                if (products == null)
                {
                    return null;
                }
                return products.Where(x => x.Status == ProductForOrderViewModel.ProductStatus.Unlicensed
                            || x.Status == ProductForOrderViewModel.ProductStatus.Expiring).ToList();
            }
        }

        public string NameDetails
        {
            get { return _nameDetails; }

            private set
            {
                if (string.CompareOrdinal(_nameDetails, value) == 0)
                {
                    return;
                }

                _nameDetails = value;

                RaisePropertyChanged("NameDetails");
            }
        }

        /// <summary>
        /// Matches by product code (ordinal) and removes the first match for each model; events are
        /// paused so listeners receive a single Reset.
        /// </summary>
        public void RemoveProductViewModels(List<ProductForOrderViewModel> models)
        {
            if (models == null || models.Count <= 0)
            {
                return;
            }

            Products.RaiseListChangedEvents = false;

            foreach (var productForOrderViewModel in models)
            {
                var productViewModel = Products.FirstOrDefault(x => string.CompareOrdinal(x.ProductInformation.ProductCode, productForOrderViewModel.Product.ProductKey.ProductCode) == 0);
                if (productViewModel != null)
                {
                    Products.Remove(productViewModel);
                }
            }

            Products.RaiseListChangedEvents = true;
            Products.ResetBindings();
        }

        public void AddProductViewModels(List<ProductForOrderViewModel> models)
        {
            if (models == null || models.Count <= 0)
            {
                return;
            }

            Products.RaiseListChangedEvents = false;
            // Seeded with the current codes so products already listed are skipped, and extended
            // on each add so duplicates within the batch are skipped too.
            var availableProductCodes = new HashSet<string>();
            foreach (var product in Products)
            {
                availableProductCodes.Add(product.ProductInformation.ProductCode);
            }

            foreach (var productForOrder in models)
            {
                if (!availableProductCodes.Contains(productForOrder.Product.ProductKey.ProductCode))
                {
                    availableProductCodes.Add(productForOrder.ProductInformation.ProductCode);
                    Products.Add(productForOrder);
                }
            }

            Products.RaiseListChangedEvents = true;
            // The Reset makes OnListChanged rebuild ProductsList and the counts.
            Products.ResetBindings();
        }

        private void EstablishProducts(bool isShowUnavailableForOrderProducts)
        {
            var productsForOrder = new SortableBindingList<ProductForOrderViewModel>();
            if (_typeOnRoute.ProductsOnRoute != null)
            {
                foreach (var productOnRoute in _typeOnRoute.ProductsOnRoute)
                {
                    var productForOrder = new ProductForOrderViewModel(productOnRoute);
                    // Products that cannot be ordered are left out unless the caller asks to show
                    // them.
                    if (productForOrder.CanBeOrdered || isShowUnavailableForOrderProducts)
                    {
                        productsForOrder.Add(productForOrder);
                    }
                }
            }
            productsForOrder.SetSorting("Code", ListSortDirection.Ascending);
            Products = productsForOrder;

            Products.ListChanged += OnListChanged;
            // ProductsList is a separate copy, which OnListChanged rebuilds after adds, deletes
            // and resets.
            ProductsList = Products.Cast<ProductInfoViewModel>().ToList();

            UpdateNameDetails();
        }

        private void UpdateNameDetails()
        {
            TotalProductCount = Products != null ? Products.Count : 0;
            // A product counts for ordering only when it is unlicensed or expiring and has a
            // price. Example: five products, two unlicensed with prices, one expiring without a
            // price and two licensed give " (2 / 5)", or " (2)" in the short format.
            ProductForOrderCount = Products != null ? Products.Count(x => (x.Status == ProductForOrderViewModel.ProductStatus.Unlicensed
                                                    || x.Status == ProductForOrderViewModel.ProductStatus.Expiring) && x.Price.HasValue) : 0;

            NameDetails = _format == NameDetailsFormat.Full ? $" ({ProductForOrderCount} / {TotalProductCount})" : $" ({ProductForOrderCount})";
        }

        private void OnListChanged(object o, ListChangedEventArgs listChangedEventArgs)
        {
            if (listChangedEventArgs == null)
            {
                return;
            }

            // Item changes matter only for Status or Quantity, which affect the count and the
            // price; changes to other properties are ignored.
            if (listChangedEventArgs.ListChangedType == ListChangedType.ItemChanged)
            {
                if (listChangedEventArgs.PropertyDescriptor == null ||
                    string.IsNullOrEmpty(listChangedEventArgs.PropertyDescriptor.DisplayName) ||
                    (string.CompareOrdinal(listChangedEventArgs.PropertyDescriptor.DisplayName, "Status") != 0 && string.CompareOrdinal(listChangedEventArgs.PropertyDescriptor.DisplayName, "Quantity") != 0))
                {
                    return;
                }

            }

            // Other event kinds, such as moves, skip the rebuild but still recount.
            if (listChangedEventArgs.ListChangedType == ListChangedType.ItemAdded 
                || listChangedEventArgs.ListChangedType == ListChangedType.ItemDeleted
                || listChangedEventArgs.ListChangedType == ListChangedType.Reset)
            {
                 ProductsList = Products.Cast<ProductInfoViewModel>().ToList();
            }

            UpdateNameDetails();
            RaisePropertyChanged("Products");
        }
    }
}
