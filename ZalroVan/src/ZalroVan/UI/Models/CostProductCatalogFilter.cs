/*
 * Limits the product catalog drawing to a fixed set of product codes. The preprocessing step
 * decides which products pass, and the processing step draws all of them with their colors
 * unchanged and no clip.
 */
using System.Collections.Generic;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using System.Windows.Media;
using ZalroVan.Auxiliary;

namespace ZalroVan.UI.Models
{
    internal class CostProductCatalogFilter : IProductCatalogFilter
    {
        private readonly HashSet<string> _cellIds;

        public CostProductCatalogFilter(IEnumerable<string> cellIds)
        {
            // The codes are copied into a set, so lookups take constant time and duplicate codes
            // collapse into one. Comparison is exact and case-sensitive.
            _cellIds = new HashSet<string>(cellIds);
        }

        #region IProductCatalogFilter implementation

        public ProductCatalogFilterResults PreprocessProduct(
            ProductCatalog.Product product,
            ProductCatalog.Product parentProduct,
            ProductCatalogVisualState visualState)
        {
            // A child product is judged by its parent's code, so every child of a listed cell is
            // drawn and every child of an unlisted cell is skipped.
            if (null == parentProduct)
                parentProduct = product;
            if (!_cellIds.Contains(parentProduct.ProductKey.ProductCode))
                return ProductCatalogFilterResults.SkipProduct;
            return ProductCatalogFilterResults.Draw;
        }

        public ProductCatalogFilterResults ProcessProduct(ProductCatalog.Product product, ProductCatalog.Product parentProduct, LocationRect bounding,
            ProductCatalogFilterArguments arguments, ref Color fillColor, ref Color strokeColor,
            out IProductClip productClip)
        {
            productClip = null;
            return ProductCatalogFilterResults.Draw;
        }

        #endregion
    }
}
