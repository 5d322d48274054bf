/*
 * Filters product-catalog entries against a list of product view models, matched by product key,
 * and picks the colors for those that are drawn. PreprocessProduct gives a draw-or-skip answer
 * from the filtering mode alone, with a missing parent replaced by the product itself.
 * ProcessProduct ignores the mode and tints listed products with the licensed-cell color and
 * others with the non-pays color, both scaled by size-based opacity. Both methods read the same
 * list and options, set once in the constructor.
 */
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models.Ordering;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;


namespace ZalroVan.UI.Models
{
    internal class ProductFilter : IProductCatalogFilter
    {
        private readonly bool _isPreferPays;
        private readonly ProductsFilteringMode _mode;
        /// <summary>
        /// Starts empty so that a null list passed to the constructor gives a filter that matches
        /// no product key.
        /// </summary>
        private readonly List<ProductInfoViewModel> _products = new List<ProductInfoViewModel>();

        public ProductFilter(List<ProductInfoViewModel> products, ProductsFilteringMode filteringMode,
                             bool isPreferPays)
        {
            _isPreferPays = isPreferPays;
            _mode = filteringMode;
            // A non-null list is stored by reference, not copied, so items the caller later adds
            // or removes change what both methods match.
            if (products != null)
                _products = products;
        }
        
        public ProductCatalogFilterResults PreprocessProduct(ProductCatalog.Product product,
                                                             ProductCatalog.Product parentProduct,
                                                             ProductCatalogVisualState visualState)
        {
            // chart of outline mode don't care about parent charts.
            if (null == parentProduct)
                parentProduct = product;

            // A product counts as listed when any list item has its parent's key, so all products
            // under one listed parent share one answer.
            switch (_mode)
            {
                case ProductsFilteringMode.ShowOnlyListed:
                    // if is in list show it.
                    if (_products.Any(
                        p => p.ProductKey == parentProduct.ProductKey))
                        return ProductCatalogFilterResults.Draw;

                    // if not in list don't show it.
                    return ProductCatalogFilterResults.SkipProduct;
                // Modes other than the two listed ones reach the final return and are always
                // drawn.
                case ProductsFilteringMode.ShowNotListed:
                    // if not is in list show it.
                    if (!_products.Any(
                        p => p.ProductKey == parentProduct.ProductKey))
                        return ProductCatalogFilterResults.Draw;

                    // if is in list don't show it.
                    return ProductCatalogFilterResults.SkipProduct;
            }

            // in other mode all are good.
            return ProductCatalogFilterResults.Draw;
        }

        public ProductCatalogFilterResults ProcessProduct(ProductCatalog.Product product,
                                                          ProductCatalog.Product parentProduct,
                                                          LocationRect bounding,
                                                          ProductCatalogFilterArguments arguments,
                                                          ref Color fillColor,
                                                          ref Color strokeColor,
                                                          out IProductClip productClip)
        {
            // Every path leaves productClip null.
            productClip = null;
            if (_products.Any(
                    p => p.ProductKey == parentProduct.ProductKey))
            {
                // Opacity comes from how the product's bounds compare with the map's bounds in
                // width and height.
                var opacity = BasicProductCatalogFilter.SizeToOpacity(
                                                                      bounding.Width, arguments.MapBounding.Width,
                                                                      bounding.Height, arguments.MapBounding.Height);
                // Products whose opacity falls below 0.01 are skipped rather than drawn almost
                // invisibly.
                if (opacity < 0.01)
                    return ProductCatalogFilterResults.SkipProduct;

                fillColor =
                    CurrentConfiguration.Instance.ColorTable.GetColor(
                                                                      FeatureType.LicensedCell);
                // Alpha is half the configured alpha times opacity, truncated by the byte cast: a
                // configured alpha of 255 at opacity 0.3 gives 0.5 × 255 × 0.3 = 38.25, stored as
                // 38.
                fillColor.A = (byte) (0.5*fillColor.A*opacity);

                strokeColor =
                    CurrentConfiguration.Instance.ColorTable.GetColor(
                                                                      FeatureType.LicensedCell);
                strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);
            }
            else if (_isPreferPays && BasicProductCatalogFilter.IsPaysProduct(parentProduct))
                return ProductCatalogFilterResults.Draw;
            else
            {
                // When pays products are preferred, a pays product returns earlier with its colors
                // left unchanged; every other unlisted product reaches this branch.
                var opacity = BasicProductCatalogFilter.SizeToOpacity(
                                                                      bounding.Width, arguments.MapBounding.Width,
                                                                      bounding.Height, arguments.MapBounding.Height);
                if (opacity < 0.01)
                    return ProductCatalogFilterResults.SkipProduct;

                fillColor =
                    CurrentConfiguration.Instance.ColorTable.GetColor(
                                                                      FeatureType.ChartNonPays);
                fillColor.A = (byte) (0.5*fillColor.A*opacity);

                strokeColor =
                    CurrentConfiguration.Instance.ColorTable.GetColor(
                                                                      FeatureType.ChartNonPays);
                strokeColor.A = (byte) (0.5*strokeColor.A*opacity);
            }

            // Listed and unlisted products that pass the opacity check both end here and are drawn
            // with the colors set above.
            return ProductCatalogFilterResults.Draw;
        }
    }
}
