/*
 * Abstract base for one product group row in the ordering catalog. It holds the group data, the
 * commands for going to and selecting products, and UI state flags, while derived classes fill
 * TypeInfoViews. Lookups match the group, then the type through TypeInfoViews, then delegate to
 * the type view, and selection is limited to products of this group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Windows.Input;

namespace ZalroVan.UI.Models.Ordering
{
    internal abstract class GroupInfoBaseView: ViewModelWithColumns
    {
        private ProductInfoBaseView _selectedProduct;

        protected GroupInfoBaseView(GroupInfoViewModel groupInfo, ICommand goToProductCommand, ICommand selectedCommand)
        {
            this.GroupInfo = groupInfo;
            this.GoToProductCommand = goToProductCommand;
            this.ProductSelectedCommand = selectedCommand;
        }

        public ICommand ProductSelectedCommand { get;  }

        public ICommand GoToProductCommand { get; }

        public GroupInfoViewModel GroupInfo { get;  }

        public bool IsExpanded{get;set;}

        public bool IsSelected{get;set;}

        // for dragging selection indicator
        public bool IsInSelection {get; set;}

        public List<TypeInfoBaseView> TypeInfoViews { get;  protected set; }

        #region SelectedProduct

        public ProductInfoBaseView SelectedProduct
        {
            get { return _selectedProduct; }

            set
            {
                // A product from another group is stored as null instead. This check is ordinal
                // and case-sensitive, unlike the case-insensitive group check in FindProduct.
                // PropertyChanged is raised on every set, even when the value is unchanged.
                if (null != value && string.CompareOrdinal(value.ProductInformation.GroupCode, GroupInfo.GroupCode) != 0)
                    value = null;

                _selectedProduct = value;

                RaisePropertyChanged("SelectedProduct");
            }
        }

        #endregion

        #region FindProduct method

        public object FindProduct(ProductCatalog.Product.Key productKey)
        {
            // Group and type codes are matched ignoring case. A key for another group returns null
            // without touching TypeInfoViews. The derived class must set TypeInfoViews before a
            // key for this group is looked up.
            if (0 != String.Compare(GroupInfo.GroupCode, productKey.ProductGroupCode, StringComparison.OrdinalIgnoreCase))
                return null;

            var productTypeInfo = TypeInfoViews.FirstOrDefault(x => String.Compare(x.TypeInfo.TypeCode, productKey.ProductTypeCode, StringComparison.OrdinalIgnoreCase) == 0);

            return (productTypeInfo == null) ? null : productTypeInfo.FindProduct(productKey);
        }
        #endregion 
    }
}
