/*
 * Decides, for each catalog product drawn on the map, whether to skip or draw it and with which
 * colors, by checking whether its parent product's key appears among the order items. The
 * constructor keeps the order items, dropping any whose change history marks them excluded.
 * PreprocessProduct filters by the mode, and ProcessProduct picks translucent colors scaled by an
 * opacity derived from the product's size against the map. A product with no parent is judged by
 * its own key. When the pays preference is set, pays products are handled separately in both
 * steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models.Ordering;
using Product = ProductCatalog.Product;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Filter will be mark as ordered only paid products
    /// </summary>
    class ProductInOrderFilter : IProductCatalogFilter
    {
        readonly ProductsFilteringMode _mode;
        readonly bool _isPreferPays;
        readonly List<ProductInOrderView> _products = new List<ProductInOrderView>();

        public ProductInOrderFilter(List<ProductInOrderView> products, ProductsFilteringMode mode, bool isPreferPays)
        {
            _mode = mode;
            _isPreferPays = isPreferPays;

            // A null list leaves _products empty, so ShowOnlyListed then skips every product
            // except preferred pays products.
            if (null == products)
                return;
            foreach (ProductInOrderView p in products)
            {
                // Items without a ProductInOrder are dropped; items without a change history are
                // kept.
                if (p.ProductInOrder != null)
                {
                    if ((p.ProductInOrder.HistoryOfChange != null))
                        if (p.ProductInOrder.HistoryOfChange.GetItemChangingType() == ItemChangingTypeEnum.Excluded) { continue; }
                    _products.Add(p);
                }
            }
        }

        public ProductCatalogFilterResults PreprocessProduct(Product product, Product parentProduct, ZalroVan.Configurations.ProductCatalogVisualState visualState)
        {
            if (null == parentProduct)
                parentProduct = product;

            switch (_mode)
            {
                // With the pays preference on, pays products pass whether listed or not; any other
                // product passes only if its parent key is listed.
                case ProductsFilteringMode.ShowOnlyListed:
                    if (!_isPreferPays || !BasicProductCatalogFilter.IsPaysProduct(parentProduct))
                        if (!_products.Any(x => x.ProductKey == parentProduct.ProductKey))
                            return ProductCatalogFilterResults.SkipProduct;
                    break;
                // Skips preferred pays products and any product whose parent key is listed.
                case ProductsFilteringMode.ShowNotListed:
                    if ((_isPreferPays && BasicProductCatalogFilter.IsPaysProduct(parentProduct))
                      ||
                      !_products.All(x => x.ProductKey != parentProduct.ProductKey))
                        return ProductCatalogFilterResults.SkipProduct;
                    break;
            }

            // Any mode other than the two handled above draws every product.
            return ProductCatalogFilterResults.Draw;
        }

        public ProductCatalogFilterResults ProcessProduct(Product product, Product parentProduct, LocationRect bounding, ProductCatalogFilterArguments arguments, ref Color fillColor, ref Color strokeColor, out IProductClip productClip)
        {
            // No clip is produced on any path.
            productClip = null;

            if (null == parentProduct)
                parentProduct = product;

            if (_products.Any(x => x.ProductKey == parentProduct.ProductKey))
            {
                var opacity = BasicProductCatalogFilter.SizeToOpacity(bounding.Width, arguments.MapBounding.Width,
                                                                  bounding.Height, arguments.MapBounding.Height);
                // Products whose opacity falls below 0.01 are skipped instead of drawn.
                if (opacity < 0.01)
                    return ProductCatalogFilterResults.SkipProduct;

                fillColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.LicensedCell);
                // Alpha is halved and then scaled by opacity: an alpha of 200 at opacity 0.5 gives
                // (byte)(0.5*200*0.5) = 50.
                fillColor.A = (byte)(0.5 * fillColor.A * opacity);

                strokeColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.LicensedCell);
                strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);
            }
            else
            {
                // Unlisted preferred pays products leave the caller's fill and stroke colors
                // untouched and still return Draw.
                if (_isPreferPays && BasicProductCatalogFilter.IsPaysProduct(parentProduct))
                { }
                else
                {
                    var opacity = BasicProductCatalogFilter.SizeToOpacity(bounding.Width, arguments.MapBounding.Width,
                                                                  bounding.Height, arguments.MapBounding.Height);
                    if (opacity < 0.01)
                        return ProductCatalogFilterResults.SkipProduct;

                    fillColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ChartNonPays);
                    fillColor.A = (byte)(0.5 * fillColor.A * opacity);

                    strokeColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ChartNonPays);
                    strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);
                }
            }

            return ProductCatalogFilterResults.Draw;
        }


    }
}
