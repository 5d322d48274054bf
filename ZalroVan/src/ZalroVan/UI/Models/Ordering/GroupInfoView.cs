/*
 * Base for group views in the ordering UI: it holds the group info and the two product commands,
 * keeps the single selected product limited to this group, and finds a product by key by passing
 * the search to the matching type view in TypeInfoViews, which subclasses fill.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ProductCatalog;

namespace ZalroVan.UI.Models.Ordering
{
    internal abstract class GroupInfoView : ViewModelWithColumns
    {
        private ProductInfoViewModel _selectedProduct;

        protected GroupInfoView(GroupInfoViewModel groupInfo, ICommand goToProductCommand, ICommand selectedCommand)
        {
            GroupInfo = groupInfo;
            GoToProductCommand = goToProductCommand;
            ProductSelectedCommand = selectedCommand;
        }

        public ICommand ProductSelectedCommand { get; private set; }

        public ICommand GoToProductCommand { get; private set; }

        public GroupInfoViewModel GroupInfo { get; private set; }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public bool IsInSelection { get; set; }

        /// <summary>
        /// Filled by subclasses; FindProduct returns null while it is null.
        /// </summary>
        public List<TypeInfoView> TypeInfoViews { get; protected set; }

        public ProductInfoViewModel SelectedProduct
        {
            get { return _selectedProduct; }

            set
            {
                // A product from another group, by ordinal group-code comparison, is stored as
                // null, and a change is still raised.
                if (value != null)
                {
                    if (string.CompareOrdinal(value.ProductInformation.GroupCode, GroupInfo.GroupCode) != 0)
                    {
                        value = null;
                    }
                }
                _selectedProduct = value;
                RaisePropertyChanged("SelectedProduct");
            }
        }

        public object FindProduct(Product.Key productKey)
        {
            // Group and type codes are matched ignoring case here, unlike the ordinal check in
            // SelectedProduct.
            if (string.Compare(GroupInfo.GroupCode, productKey.ProductGroupCode, System.StringComparison.OrdinalIgnoreCase) != 0)
            {
                return null;
            }
            if (TypeInfoViews == null)
            {
                return null;
            }
            var typeView = TypeInfoViews.FirstOrDefault(x => (string.Compare(x.TypeInfo.TypeCode, productKey.ProductTypeCode, System.StringComparison.OrdinalIgnoreCase) == 0));
            if (typeView != null)
            {
                return typeView.FindProduct(productKey);
            }
            
            return null;
        }
    }
}
