/*
 * Wraps one product entry from the ordering data for display. It builds a catalog key from the
 * entry's group, type, product code and edition date. When a chart catalog is loaded, it uses that
 * key to look up the matching catalog product. It also tracks selection state with change
 * notifications, and clearing IsInSelection also clears IsSelected, so a product never stays
 * selected outside a selection.
 */
using System.ComponentModel;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ProductCatalog;
using System.Runtime.CompilerServices;

namespace ZalroVan.UI.Models.Ordering
{
  public class ProductInfoBaseView : INotifyPropertyChanged
  {
    #region Fields

    private bool _isSelected;
    private bool _isInSelection;

    #endregion

    #region Constructors

    public ProductInfoBaseView(ProductInformationViewModel productInformation)
    {
      ProductInformation = productInformation;

      string groupCode = productInformation.GroupCode;
      string typeCode = productInformation.TypeCode;

      ProductKey = new Product.Key(groupCode, typeCode, productInformation.ProductCode, productInformation.EditionDate);

      var chartCatalog = ChartCatalogManager.Instance.ChartCatalog;
      // With no catalog loaded, Product stays null while ProductKey is still set.
      if (null == chartCatalog)
        return;

      Product = chartCatalog.ProductCatalog.FindProduct(ProductKey);
    }

    #endregion

    #region Properties

    public Product Product { get; protected set; }

    public Product.Key ProductKey { get; protected set; }

    #endregion

    #region Service methods

    public ProductInformationViewModel ProductInformation { get; }

    #endregion

    #region Visual

    /// <summary>
    /// Unlike the two selection flags, this raises no change notification.
    /// </summary>
    public bool IsExpanded { get; set; }

    public bool IsSelected
    {
      get { return _isSelected; }
      set
      {
        // Notifications fire only on a real change, so assigning the current value raises nothing.
        if (_isSelected != value)
        {
          _isSelected = value;
          RaisePropertyChanged();
        }
      }
    }

    public bool IsInSelection
    {
      get { return _isInSelection; }
      set
      {
        if (_isInSelection != value)
        {
          _isInSelection = value;
          // Goes through the IsSelected setter, so its notification fires before this property's
          // own.
          if (!_isInSelection && _isSelected)
            IsSelected = false;

          RaisePropertyChanged();
        }
      }
    }

    #endregion

    #region INotifyPropertyChanged implementation

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Copying the delegate to a local keeps the null check and the call on the same handler
      // list, even if a handler unsubscribes in between.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
  }
}
