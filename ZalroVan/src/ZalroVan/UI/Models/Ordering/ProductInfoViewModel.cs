using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.BL.Ordering;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models.Ordering
{
    /// <summary>
    /// Wraps a catalog product for ordering lists. ProductKey is always set, but Product stays null
    /// when no chart catalog is loaded or the key matches no product.
    /// </summary>
    public class ProductInfoViewModel : INotifyPropertyChanged
    {
        private bool _isSelected;
        private bool _isInSelection;

        public event PropertyChangedEventHandler PropertyChanged;

        public ProductInfoViewModel(ProductInformationViewModel productInformation)
        {
            ProductInformation = productInformation;
            var groupCode = productInformation.GroupCode;
            var typeCode = productInformation.TypeCode;
            ProductKey = new ProductCatalog.Product.Key(groupCode, typeCode, productInformation.ProductCode,
                productInformation.EditionDate);
            // With no catalog loaded, construction stops here and Product is left null, so callers
            // must handle a null Product.
            var chartCatalog = ChartCatalogManager.Instance.ChartCatalog;
            if (chartCatalog == null)
                return;
            Product = chartCatalog.ProductCatalog.FindProduct(ProductKey);
        }

        public ProductCatalog.Product Product { get; protected set; }
        public ProductCatalog.Product.Key ProductKey { get; protected set; }
        public ProductInformationViewModel ProductInformation { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Raises the change only on a real change, so assigning the same value fires
                // nothing.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in selection.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in selection; otherwise, <c>false</c>.
        /// </value>
        public bool IsInSelection
        {
            get { return _isInSelection; }
            set
            {
                if (_isInSelection != value)
                {
                    _isInSelection = value;
                    // Leaving the selection also deselects the item. IsSelected raises its change
                    // before IsInSelection does. Entering the selection never selects it.
                    if (_isInSelection == false)
                    {
                        if (_isSelected)
                            IsSelected = false;
                    }
                    RaisePropertyChanged();
                }
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
