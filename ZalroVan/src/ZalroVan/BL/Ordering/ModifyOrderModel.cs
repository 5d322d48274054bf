/*
 * Tracks the products selected in any order group and drives two commands that move them into and
 * out of the order. Each group's PropertyChanged handler copies that group's
 * SelectedProductsForOrdering list into shared state and recomputes the enable flags. The commands
 * change statuses on that same list and then recompute the flags. Include returns excluded
 * products to Unlicensed. Exclude marks standard products ExcludedFromOrder and removes additional
 * ones from the order groups and from the selection.
 */
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using ZalroVan.UI.Helpers;
using System.Runtime.CompilerServices;

namespace ZalroVan.BL.Ordering
{
    class ModifyOrderModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the selection last reported by whichever group changed most recently. It is null
        /// until some group reports, so until then both commands do nothing and both flags stay
        /// false.
        /// </summary>
        private IList _selectedProducts;
        private bool _isIncludeEnabled;
        private bool _isExcludeEnabled;
        private IEnumerable<GroupForOrderView> _groups;
        /// <summary>
        /// Set only by the first constructor. When it is null, ExcludeProducts still drops
        /// additional products from the selection list but removes them from no group.
        /// </summary>
        private OrderSubViewModel _orderSubViewModel;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Chains to the groups constructor first, so the subscriptions exist before
        /// _orderSubViewModel is assigned. A null argument yields a model with no subscriptions.
        /// </summary>
        public ModifyOrderModel(OrderSubViewModel orderSubViewModel)
            : this(orderSubViewModel != null ? orderSubViewModel.Groups : null)
        {
            _orderSubViewModel = orderSubViewModel;
        }

        public ModifyOrderModel(BindingList<GroupForOrderView> groups)
        {
            IncludeCommand = new DelegateCommand(IncludeProducts);
            ExcludeCommand = new DelegateCommand(ExcludeProducts);

            if (groups != null)
            {
                _groups = groups;

                // Subscribes once per group present at construction; groups added to the list
                // later are not watched.
                foreach (var @group in _groups)
                {
                    group.PropertyChanged += (sender, args) =>
                    {
                        var g = sender as GroupForOrderView;
                        // Other property changes are ignored, so the flags are recomputed only
                        // when a group's selection is replaced.
                        if (args.PropertyName != "SelectedProductsForOrdering" || g == null)
                            return;

                        _selectedProducts = g.SelectedProductsForOrdering;
                        Update();
                    };
                }
            }
        }

        public ICommand IncludeCommand { get; private set; }
        public ICommand ExcludeCommand { get; private set; }

        public bool IsIncludeEnabled
        {
            get { return _isIncludeEnabled; }
            private set
            {
                if (_isIncludeEnabled == value) return;
                _isIncludeEnabled = value;
                RaisePropertyChanged();
            }
        }

        public bool IsExcludeEnabled
        {
            get { return _isExcludeEnabled; }
            private set
            {
                if (_isExcludeEnabled == value) return;
                _isExcludeEnabled = value;
                RaisePropertyChanged();
            }
        }

        private void IncludeProducts(object parameter)
        {
            var products = _selectedProducts;
            if (products == null)
                return;

            foreach (var rawProduct in products)
            {
                var product = rawProduct as ProductForOrderViewModel;
                if (product != null)
                {
                    // Only ExcludedFromOrder products change; every other status in the selection
                    // is left as it is.
                    if (ProductForOrderViewModel.ProductStatus.ExcludedFromOrder == product.Status)
                    {
                        product.Status = ProductForOrderViewModel.ProductStatus.Unlicensed;
                    }
                }
            }

            Update();
        }

        private void ExcludeProducts(object parameter)
        {
            var products = _selectedProducts;
            if (products == null)
                return;

            // Additional products are collected first and removed after the loop, because removing
            // them inside the foreach would change the list being enumerated.
            var exclude = new List<ProductForOrderViewModel>();
            foreach (var rawProduct in products)
            {
                var product = rawProduct as ProductForOrderViewModel;
                if (product != null)
                {
                    // && binds tighter than ||, so Licensed qualifies only for additional products.
                    // Keep this test the same as the one in Update.
                    if (ProductForOrderViewModel.ProductStatus.Unlicensed == product.Status || ProductForOrderViewModel.ProductStatus.Licensed == product.Status && product.IsAdditional ||
                        ProductForOrderViewModel.ProductStatus.Expiring == product.Status)
                    {
                        if (product.IsAdditional)
                        {
                            exclude.Add(product);
                        }
                        else
                        {
                            product.Status = ProductForOrderViewModel.ProductStatus.ExcludedFromOrder;
                        }
                    }
                }
            }

            if (_orderSubViewModel != null)
            {
                // Takes the collected additional products out of the group views before they are
                // dropped from the selection list.
                GroupForOrderViewsContainerHelper.RemoveProductViewModels(_orderSubViewModel.Groups, exclude, false);
            }

            foreach (var product in exclude)
            {
                products.Remove(product);
            }

            Update();
        }

        /// <summary>
        /// Recomputes both flags in one pass. Exclude is enabled if any selected product passes the
        /// same status test as ExcludeProducts, and Include is enabled if any product is
        /// ExcludedFromOrder. For example, a selection of one Unlicensed and one ExcludedFromOrder
        /// product enables both flags, while a null or empty selection disables both.
        /// </summary>
        private void Update()
        {
            var products = _selectedProducts;

            var isIncludeEnabled = false;
            var isExcludeEnabled = false;
            if (products != null)
            {
                foreach (var rawProduct in products)
                {
                    var product = rawProduct as ProductForOrderViewModel;
                    if (product != null)
                    {
                        if (ProductForOrderViewModel.ProductStatus.Unlicensed == product.Status || ProductForOrderViewModel.ProductStatus.Licensed == product.Status && product.IsAdditional ||
                        ProductForOrderViewModel.ProductStatus.Expiring == product.Status)
                        {
                            isExcludeEnabled = true;
                        }
                        else if (ProductForOrderViewModel.ProductStatus.ExcludedFromOrder == product.Status)
                        {
                            isIncludeEnabled = true;
                        }
                    }
                }
            }

            // Assigning through the setters means listeners are notified only for flags whose
            // value actually changed.
            IsIncludeEnabled = isIncludeEnabled;
            IsExcludeEnabled = isExcludeEnabled;
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
