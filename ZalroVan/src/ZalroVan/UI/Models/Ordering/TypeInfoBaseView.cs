/*
 * Serves as the base for a product-type group in the ordering view, holding the group's type info
 * and the product views beneath it. FindProduct resolves a catalog key to one of those product
 * views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ProductCatalog;
using System.Runtime.CompilerServices;

namespace ZalroVan.UI.Models.Ordering
{
  public class TypeInfoBaseView : INotifyPropertyChanged
  {
    #region Constructors

    protected TypeInfoBaseView(TypeInfoViewModel typeInfo)
    {
      TypeInfo = typeInfo;
      // Groups start expanded.
      IsExpanded = true;
    }

    #endregion

    #region Properties

    public TypeInfoViewModel TypeInfo { get; }

    public bool IsExpanded { get; set; }

    /// <summary>
    /// These flags, unlike those on product views, raise no change notification.
    /// </summary>
    public bool IsSelected { get; set; }

    public bool IsInSelection { get; set; }

    /// <summary>
    /// A derived class must assign this before FindProduct is called, since that method enumerates
    /// it.
    /// </summary>
    public List<ProductInfoBaseView> ProductsList { get; protected set; }

    #endregion

    #region Public members

    /// <summary>
    /// Returns null unless the key's type code matches this group, ignoring case. It then prefers
    /// an exact key match and falls back to the first product equal apart from edition date. For
    /// example, a key for an older edition still finds the listed product.
    /// </summary>
    public object FindProduct(Product.Key productKey)
    {
      if (string.Compare(TypeInfo.TypeCode, productKey.ProductTypeCode, StringComparison.OrdinalIgnoreCase) != 0)
        return null;

      return ProductsList.FirstOrDefault(p => null != p.ProductKey &&
                                                                             p.ProductKey == productKey) ??
             ProductsList.FirstOrDefault(p => productKey.EqualsWithoutEditionDate(p.ProductKey));
    }

    #endregion

    #region INotifyPropertyChanged implementation

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
  }
}
