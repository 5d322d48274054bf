/*
 * Builds the ordering view of one product group by wrapping each type of the group in a
 * TypeForOrderingView, gathering their products, and keeping group totals in NameDetails and
 * column widths in step with them. Counts flow upward: a type view raises a Products change, the
 * Types binding list reports it as an item change, and OnListChanged recomputes the totals. Bulk
 * add and remove calls are first grouped by product type code in ConstructTypesDict and then
 * passed to the matching type views. Types stays null when the group has no type info, so most
 * members guard against that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ProductCatalog;

namespace ZalroVan.UI.Models.Ordering
{
    /// <summary>
    /// Group-level ordering view that adds per-type product lists, count totals and five column
    /// widths to GroupInfoView.
    /// </summary>
    internal class GroupForOrderView : GroupInfoView
    {
        private readonly bool _isShowCost;
        private readonly GroupOnRouteViewModel _groupOnRoute;
        /// <summary>
        /// Holds the multi-selection only when every item belongs to this group; otherwise it is
        /// null.
        /// </summary>
        private IList _selectedProductsForOrdering;
        private string _nameDetails;
        /// <summary>
        /// Chooses whether NameDetails shows "ordered / total" or only the ordered count; the same
        /// format is passed to every type view.
        /// </summary>
        private readonly NameDetailsFormat _format;

        public GroupForOrderView(GroupOnRouteViewModel groupOnRoute,
            ICommand goToProductCommand,
#pragma warning disable 1573
            ICommand selectedCommand,
#pragma warning restore 1573
            NameDetailsFormat format = NameDetailsFormat.Full,
            bool isShowCost = false,
            bool isShowUnavailableForOrderProducts = false)
            : base(groupOnRoute, goToProductCommand, selectedCommand)
        {
            _groupOnRoute = groupOnRoute;
            _format = format;
            _isShowCost = isShowCost;
            // Runs last because EstablishTypes reads _groupOnRoute and _format, which must already
            // be set.
            EstablishTypes(isShowUnavailableForOrderProducts);
        } 

        /// <summary>
        /// Null when the group has no type info; otherwise built once in EstablishTypes, after
        /// which only RemoveProductViewModels changes its membership.
        /// </summary>
        public BindingList<TypeForOrderingView> Types { get; private set; }

        /// <summary>
        /// Sum of the per-type counts of products that can be ordered; TypeForOrderingView decides
        /// which products count.
        /// </summary>
        public int ProductForOrderCount { get; private set; }

        public int TotalProductCount { get; private set; }

        public string Code
        {
            get { return _groupOnRoute?.GroupCode; }
        }

        /// <summary>
        /// Builds a new list on every read from each type's orderable products (unlicensed or
        /// expiring); types whose list is null are skipped.
        /// </summary>
        public List<ProductForOrderViewModel> ProductsForOrder
        {
            get
            {
                var products = new List<ProductForOrderViewModel>();
                foreach (var  t in Types ?? Enumerable.Empty<TypeForOrderingView>())
                {
                    if (t.ProductsForOrder != null)
                    {
                        products.AddRange(t.ProductsForOrder);
                    }
                }
                return products;
            }
        }

        /// <summary>
        /// Builds a new list on every read from all products of all types, including licensed and
        /// excluded ones.
        /// </summary>
        public List<ProductForOrderViewModel> Products
        {
            get
            {
                var products = new List<ProductForOrderViewModel>();
                foreach (var  t in Types ?? Enumerable.Empty<TypeForOrderingView>())
                {
                    products.AddRange(t.Products);
                }
                return products;
            }
        }

        public IList SelectedProductsForOrdering
        {
            get { return _selectedProductsForOrdering; }

            set
            {
                // Reference comparison: assigning the same list instance again raises no change,
                // even if its contents changed.
                if (_selectedProductsForOrdering == value)
                {
                    return;
                }

                // A list with any item from another group is dropped whole and stored as null, so
                // bindings see the selection cleared; null and empty lists are accepted.
                _selectedProductsForOrdering = IsValueValid(value) ? value : null;

                RaisePropertyChanged("SelectedProductsForOrdering");
            }
        }

        public string NameDetails
        {
            get { return _nameDetails; }

            private set
            {
                // Ordinal comparison, so a change is raised only when the text really differs.
                if (string.CompareOrdinal(_nameDetails, value) == 0)
                {
                    return;
                }

                _nameDetails = value;

                RaisePropertyChanged("NameDetails");
            }
        }

        /// <summary>
        /// Removes the given products from their type views; with removeEmptyTypes, types left with
        /// no products are also taken out of Types.
        /// </summary>
        public void RemoveProductViewModels(List<ProductForOrderViewModel> models, bool removeEmptyTypes = false)
        {
            // Null only when Types is null; products whose type code matches no type view are
            // skipped without notice.
            var typesAndProductsMap = ConstructTypesDict(models);
            if (typesAndProductsMap == null)
            {
                return;
            }

            var emptyTypes = new List<TypeForOrderingView>();
            foreach (var pair in typesAndProductsMap)
            {
                var type = pair.Value.Item1;
                // Each type removes its products in one batch, and its own list events then
                // refresh that type's counts and, through its Products change, this group's
                // totals.
                type.RemoveProductViewModels(pair.Value.Item2);

                if (!removeEmptyTypes)
                {
                    continue;
                }

                if (type.Products == null || type.Products.Count <= 0)
                {
                    emptyTypes.Add(pair.Value.Item1);
                }
            }

            if (emptyTypes.Count <= 0 || Types == null)
            {
                return;
            }

            // Events are paused so the removals reach listeners as a single Reset from
            // ResetBindings instead of one event per type.
            Types.RaiseListChangedEvents = false;

            foreach (var type in emptyTypes)
            {
                if (Types.Contains(type))
                {
                    Types.Remove(type);
                }
            }

            Types.RaiseListChangedEvents = true;
            // A Reset carries no property descriptor, so OnListChanged ignores it and the totals
            // are not recomputed a second time.
            Types.ResetBindings();
        }

        /// <summary>
        /// Adds products to the type views matching their type code; each type view skips codes it
        /// already holds.
        /// </summary>
        public void AddProductViewModels(List<ProductForOrderViewModel> models)
        {
            var typesAndProductsMap = ConstructTypesDict(models);
            if (typesAndProductsMap == null)
            {
                return;
            }

            foreach (var pair in typesAndProductsMap)
            {
                pair.Value.Item1.AddProductViewModels(pair.Value.Item2);
            }
        }

        public void UpdateWidth()
        {
             UpdateColumnsWidth();
        }

        /// <summary>
        /// Computes five widths in this order: name, status, license period, quantity, cost. The
        /// first two take the widest product text or their header, whichever is larger; each
        /// optional column is zero when hidden, or the wider of a sample value and its header.
        /// </summary>
        protected override void UpdateColumnsWidth()
        {
            var productCodeColumnWidth = 0;
            var statusColumnWidth = 0;

            var isPhysical = false;
            var isElectronic = false;

            foreach (var type in Types ?? Enumerable.Empty<TypeForOrderingView>())
            {
                if (type == null || type.Products == null)
                {
                    continue;
                }

                foreach (var productForOrder in type.Products)
                {
                    if (productForOrder == null || productForOrder.ProductInformation == null)
                    {
                        continue;
                    }

                    // Products not backed by a ProductOnRouteViewModel count neither for the
                    // widths nor for the physical and electronic flags.
                    var productOnRoute = productForOrder.ProductInformation as ProductOnRouteViewModel;
                    if (productOnRoute == null)
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(productOnRoute.ProductCode) 
                        && GetStringWidth(productOnRoute.ProductCode, true) > productCodeColumnWidth)
                    {
                        productCodeColumnWidth = GetStringWidth(productOnRoute.ProductCode, true);
                    }

                    if (!string.IsNullOrWhiteSpace(productForOrder.StatusString) 
                        && GetStringWidth(productForOrder.StatusString, true) > statusColumnWidth)
                    {
                        statusColumnWidth = GetStringWidth(productForOrder.StatusString, true);
                    }
    
                    // Any physical product shows the quantity column and any non-physical one the
                    // license period column, so a mixed group shows both.
                    if (productForOrder.IsPhysical)
                    {
                        isPhysical = true;
                    }
                    else
                    {
                        isElectronic = true;
                    }
                }
            }

            // With no product codes, the name column falls back to the widest type title plus its
            // details text.
            if (productCodeColumnWidth <= 0)
            {
                productCodeColumnWidth = GetDefaultNameColumnWidth();
            }

            var columnsWidth = new int[5];
            var columnIndex = 0;
            columnsWidth[columnIndex++] = Math.Max(productCodeColumnWidth, GetStringWidth("Name", true));
            columnsWidth[columnIndex++] = Math.Max(statusColumnWidth, GetStringWidth("Status", true));

            // Example: a group with only physical products and cost hidden gives widths [name,
            // status, 0, max(width of "88", width of "Quantity"), 0]. The order of this list sets
            // indices 2, 3 and 4.
            var optionalColumns = new List<Tuple<bool, string, string>>
            {
                Tuple.Create(isElectronic, "12 months", "License Period"),
                Tuple.Create(isPhysical, "88", "Quantity"),
                Tuple.Create(_isShowCost, "8888.88 WWW", "Cost")
            };

            foreach (var column in optionalColumns)
            {
                var width = column.Item1
                    ? Math.Max(GetStringWidth(column.Item2, true), GetStringWidth(column.Item3, true))
                    : 0;
                columnsWidth[columnIndex++] = width;
            }

            ColumnsWidth = columnsWidth;
        }
        
        /// <summary>
        /// True for null, for an empty list, or for a list whose items are all ProductInfoViewModel
        /// with the same group code as Code (ordinal, case-sensitive); the first failing item stops
        /// the scan.
        /// </summary>
        private bool IsValueValid(IList value)
        {
            var isValid = true;
            if (value != null)
            {
                foreach (var item in value)
                {
                    if (!(item is ProductInfoViewModel) 
                        || string.CompareOrdinal(Code, ((ProductInfoViewModel)item).ProductInformation.GroupCode) != 0)
                    {
                        isValid = false;
                        break;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Returns 0 when Types is null or no type has a name or details text, in which case the
        /// header width decides the name column.
        /// </summary>
        private int GetDefaultNameColumnWidth()
        {
            var calculatedWidth = 0;
            if (Types != null)
            {
                foreach (var type in Types)
                {
                    if (type == null || type.TypeInfo == null)
                    {
                        continue;
                    }

                    var titleWidth = !string.IsNullOrEmpty(type.TypeInfo.Name) ? GetStringWidth(type.TypeInfo.Name, true) : 0;
                    var detailsWidth = !string.IsNullOrEmpty(type.NameDetails) ? GetStringWidth(type.NameDetails, true, true) : 0;

                    var calculatedTypeWidth = titleWidth + detailsWidth;
                    if (calculatedTypeWidth > calculatedWidth)
                    {
                        calculatedWidth = calculatedTypeWidth;
                    }
                }
            }
            return calculatedWidth;
        }

        /// <summary>
        /// Maps each product's type code to its type view and that type's products. Products with
        /// no key, an empty type code or no matching type view are skipped. The lookup ignores
        /// case, but the key is the code as written, so "ab" and "AB" make two entries pointing to
        /// the same view.
        /// </summary>
        private Dictionary<string, Tuple<TypeForOrderingView, List<ProductForOrderViewModel>>> ConstructTypesDict(IEnumerable<ProductForOrderViewModel> models)
        {
            var typesAndProductsMap = new Dictionary<string, Tuple<TypeForOrderingView, List<ProductForOrderViewModel>>>();
            if (Types == null)
            {
                return null;
            }

            foreach (var productModel in models)
            {
                if (productModel == null || productModel.Product == null || productModel.Product.ProductKey == null)
                {
                    continue;
                }

                var typeCode = productModel.Product.ProductKey.ProductTypeCode;
                if (string.IsNullOrEmpty(typeCode))
                {
                    continue;
                }

                if (!typesAndProductsMap.ContainsKey(typeCode))
                {
                    var typeViewModel = Types.FirstOrDefault(x => (string.Compare(x.TypeInfo.TypeCode, productModel.Product.ProductKey.ProductTypeCode, StringComparison.OrdinalIgnoreCase) == 0));
                    if (typeViewModel == null)
                    {
                        continue;
                    }

                    typesAndProductsMap[typeCode] = new Tuple<TypeForOrderingView, List<ProductForOrderViewModel>>(typeViewModel, new List<ProductForOrderViewModel>());
                }

                typesAndProductsMap[typeCode].Item2.Add(productModel);
            }

            return typesAndProductsMap;
        }

        /// <summary>
        /// Wraps each type info of the group, hooks the list events, then fills the base
        /// TypeInfoViews with the same instances.
        /// </summary>
        private void EstablishTypes(bool isShowUnavailableForOrderProducts)
        {
            if (_groupOnRoute.TypesInfo == null)
            {
                return;
            }

            var types = new BindingList<TypeForOrderingView>();
            foreach (var type in _groupOnRoute.TypesInfo)
            {
                // Each type view leaves out products that cannot be ordered unless unavailable
                // products are requested.
                types.Add(new TypeForOrderingView(type, _format, isShowUnavailableForOrderProducts));
            }

            Types = types;
            Types.ListChanged += OnListChanged;
            TypeInfoViews = types.Cast<TypeInfoView>().ToList();

            // Runs only after Types is assigned, because UpdateNameDetails iterates Types without
            // a null check.
            UpdateNameDetails();
        }

        /// <summary>
        /// Reacts only to item changes reported for the Products property, which type views raise
        /// after their own lists change; all other events, Reset included, are ignored.
        /// </summary>
        private void OnListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            if (listChangedEventArgs == null || listChangedEventArgs.PropertyDescriptor == null ||
                string.IsNullOrEmpty(listChangedEventArgs.PropertyDescriptor.DisplayName) ||
                string.CompareOrdinal(listChangedEventArgs.PropertyDescriptor.DisplayName, "Products") != 0)
            {
                return;
            }

            UpdateNameDetails();
            // Signals a change on Types so bindings re-read the type data after the totals are
            // updated.
            RaisePropertyChanged("Types");
        }

        private void UpdateNameDetails()
        {
            ProductForOrderCount = 0;
            TotalProductCount = 0;

            foreach (var type in Types)
            {
                ProductForOrderCount += type.ProductForOrderCount;
                TotalProductCount += type.TotalProductCount;
            }

            // Example: types showing (2 / 5) and (1 / 3) give " (3 / 8)" in Full format and " (3)"
            // otherwise.
            NameDetails = _format == NameDetailsFormat.Full ? $" ({ProductForOrderCount} / {TotalProductCount})" : $" ({ProductForOrderCount})";
        }
    }
}
