/*
 * Three wrapper types mirror the group, type and product info models so each product can carry a
 * subscription flag. Building a group from a GroupInfoViewModel builds a wrapper for each of its
 * types, and each type wrapper builds one for each of its products, so one constructor call
 * produces the whole tree.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class GroupOfTypesOfProductsForSubscription : GroupInfoViewModel
  {
    public GroupOfTypesOfProductsForSubscription(string code) : base(code)
    {}

    public GroupOfTypesOfProductsForSubscription(GroupInfoViewModel groupInfo) : base(groupInfo)
    {
      EstablishTypesInfo();
    }

    #region TypesOfProductsForSubscription

    private List<TypeOfProductsForSubscription> _typesOfProductsForSubscription;
    public List<TypeOfProductsForSubscription> TypesOfProductsForSubscription
    {
      get
      {
        return _typesOfProductsForSubscription;
      }
      set
      {
        // When Types is still null, it is filled from the assigned wrappers, which are themselves
        // TypeInfoViewModel instances. When Types is already set, as it is when EstablishTypesInfo
        // runs, Types keeps its own objects and the two lists hold different instances.
        if (Types == null && value != null)
        {
          Types = value.Cast<TypeInfoViewModel>().ToList();
        }
        _typesOfProductsForSubscription = value;
      }
    }

    #region EstablishTypesInfo(

    private void EstablishTypesInfo()
    {
      if (Types == null)
        return;
      var source = new List<TypeOfProductsForSubscription>();
      foreach (var typeInfo in Types) 
      {
        var type = new TypeOfProductsForSubscription(typeInfo);
          source.Add(type);
      }
      TypesOfProductsForSubscription = source;
    }
    #endregion
    #endregion
  }

  public class TypeOfProductsForSubscription : TypeInfoViewModel
  {
    public TypeOfProductsForSubscription(string code) : base(code)
    {}

    public TypeOfProductsForSubscription(TypeInfoViewModel typeInfo) : base(typeInfo)
    {
      EstablishProducts();
    }

    #region ProductsForSubscription

    private List<ProductForSubscription> _productsForSubscription;
    public List<ProductForSubscription> ProductsForSubscription
    {
      get
      {
        return _productsForSubscription;
      }
      set
      {
        // Same rule as for group types: Products is filled from the wrappers only while it is
        // null.
        if(Products == null && value != null)
        {
          Products = value.Cast<ProductInformationViewModel>().ToList();
        }
        _productsForSubscription = value;
      }
    }

    #region EstablishProducts(

    private void EstablishProducts()
    {
      if (Products == null)
        return;
      var source = new List<ProductForSubscription>();
      foreach (var productInfo in Products)
      {
        var product = new ProductForSubscription(productInfo);
        source.Add(product);
      }
      ProductsForSubscription = source;
    }


    #endregion
    #endregion
  }

  public class ProductForSubscription : ProductInformationViewModel
  {
    public ProductForSubscription(ProductInformationViewModel productInfo) : base(productInfo)
    {}

    /// <summary>
    /// Starts false and nothing here sets it, so callers mark which products have an active
    /// subscription.
    /// </summary>
    public bool IsSubscriptionActive { get; set; }
  }
}
