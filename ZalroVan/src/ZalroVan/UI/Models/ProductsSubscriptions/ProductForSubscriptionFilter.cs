/*
 * Decides how catalog products are drawn on the map when showing subscriptions. The constructor
 * sorts the given products into active and passive subscription key sets, PreprocessProduct
 * decides whether a product is shown at all, and ProcessProduct picks its colours. Both interface
 * methods act only in ActiveProductsOnly mode. They look a product up by its parent's key, so
 * child products follow their parent, and every key is compared with its edition date cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ProductCatalog;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using MapControl;
using System.Windows.Input;
using System.Windows.Media;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using System.Windows.Documents;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.UI.Models.ProductsSubscriptions
{
    internal class ProductForSubscriptionFilter: IProductCatalogFilter
    {


        private readonly ProductsFilteringMode _mode;
        
        /// <summary>
        /// Filled only by the constructor and read by both interface methods. Membership is by
        /// Product.Key with a null edition date.
        /// </summary>
        private readonly HashSet<Product.Key> _productsWithActiveSubscription = new HashSet<Product.Key>();
        private readonly HashSet<Product.Key> _productsWithPassiveSubscription = new HashSet<Product.Key>();

        #region constructors
        public ProductForSubscriptionFilter(List<ProductForSubscriptionView> products, ProductsFilteringMode mode)
        {
            // On a null list or any other mode the constructor returns early. _mode then keeps the
            // enum's default value and both sets stay empty.
            if (products == null)
                return;

            if (mode != ProductsFilteringMode.ActiveProductsOnly)
                return;

            _mode = mode;

            foreach (ProductForSubscriptionView product in products)
            {
                if (product == null)
                    continue;
                if (product.ProductForSubscription == null)
                    continue;

                // If the same key appears once as active and once as passive, it lands in both
                // sets. ProcessProduct tests the active set first, so such a product is coloured
                // as active.
                Product.Key productKey = GetProductKeyWithNullEditionDate(product.ProductKey);

                if (product.ProductForSubscription.IsSubscriptionActive)
                    _productsWithActiveSubscription.Add(productKey);
                else
                    _productsWithPassiveSubscription.Add(productKey);
            }
        }
        #endregion

        #region IProductCatalogFilter Interface

        public ProductCatalogFilterResults PreprocessProduct(Product product, Product parentProduct, ProductCatalogVisualState visualState)
        {
            if (_mode != ProductsFilteringMode.ActiveProductsOnly)
                return ProductCatalogFilterResults.NotProcessed;

            if (null == parentProduct)
                parentProduct = product;

            // Products whose key is in neither set are skipped. Products in either set are drawn,
            // and ProcessProduct chooses their colours.
            Product.Key productKey = GetProductKeyWithNullEditionDate(parentProduct.ProductKey);

            //show both active and passive products
            if (!_productsWithActiveSubscription.Contains(productKey) && !_productsWithPassiveSubscription.Contains(productKey))
                return ProductCatalogFilterResults.SkipProduct;

            return ProductCatalogFilterResults.Draw;
        }
        /// <summary>
        /// »спользуетс¤ дл¤ прорисовки продуктов на карте
        /// </summary>
        /// <param name="parentProduct">product objects or its parent to stack products together</param>
        public ProductCatalogFilterResults ProcessProduct(Product product, Product parentProduct, global::MapControl.LocationRect bounding, ProductCatalogFilterArguments arguments, ref System.Windows.Media.Color fillColor, ref System.Windows.Media.Color strokeColor, 
            out IProductClip productClip )
        {
            // This filter always leaves productClip null.
            productClip = null;

            if (_mode != ProductsFilteringMode.ActiveProductsOnly)
                return ProductCatalogFilterResults.NotProcessed;

            if (null == parentProduct)
                parentProduct = product;

            Product.Key productKey = GetProductKeyWithNullEditionDate(parentProduct.ProductKey);

            if (_productsWithActiveSubscription.Contains(productKey))
            {
                // Opacity comes from the product's bounding width and height compared with the map
                // bounding's. Below 0.01 the product is skipped rather than drawn almost
                // invisibly.
                double opacity = BasicProductCatalogFilter.SizeToOpacity(bounding.Width, arguments.MapBounding.Width, bounding.Height, arguments.MapBounding.Height);

                if (opacity < 0.01)
                    return ProductCatalogFilterResults.SkipProduct;

                fillColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.LicensedCell);
                // Alpha is halved, scaled by opacity and truncated to a byte. A colour alpha of
                // 255 with opacity 0.4 gives 0.5 * 255 * 0.4 = 51.
                fillColor.A = (byte)(0.5 * fillColor.A * opacity);
                
                strokeColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.LicensedCell);
                strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);

            }
            else if (_productsWithPassiveSubscription.Contains(productKey))
            {
                double opacity = BasicProductCatalogFilter.SizeToOpacity(bounding.Width, arguments.MapBounding.Width, bounding.Height, arguments.MapBounding.Height);

                if (opacity < 0.01)
                    return ProductCatalogFilterResults.SkipProduct;

                // Passive subscriptions use the ExpiringCell colour with the same alpha scaling as
                // active ones.
                fillColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ExpiringCell);
                fillColor.A = (byte)(0.5 * fillColor.A * opacity);

                strokeColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ExpiringCell);
                strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);
            
            }else
            {
                // Products in neither set are left unprocessed here rather than skipped.
                // PreprocessProduct returns SkipProduct for the same case.
                return ProductCatalogFilterResults.NotProcessed;
            }

            return ProductCatalogFilterResults.Draw;
        }

        #endregion

        #region private methods

        private static Product.Key GetProductKeyWithNullEditionDate(Product.Key productKey)
        {
            // Copies the group, type and product codes and clears the edition date. Both stored
            // keys and looked-up keys pass through here, so they can differ only in those three
            // codes.
            return new Product.Key(productKey.ProductGroupCode, productKey.ProductTypeCode, productKey.ProductCode, null);
        }

        #endregion
    }
}
