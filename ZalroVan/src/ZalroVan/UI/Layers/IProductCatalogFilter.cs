using System.Windows.Media;

using MapControl;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Filter outcome: Draw renders the product, SkipProduct omits it, and NotProcessed leaves the
    /// decision to whatever handles it next.
    /// </summary>
    internal enum ProductCatalogFilterResults
    {
        Draw, 
        
        SkipProduct,
        
        NotProcessed,
    }
}

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// A filter is consulted twice per product: once before layer data is processed and once with
    /// the map bounds when drawing.
    /// </summary>
    internal interface IProductCatalogFilter
    {
        /// <summary>
        /// Applies filter before the layer data is processed.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="parentProduct">The parent product.</param>
        /// <param name="visualState">State of the visual.</param>
        /// <returns>The result of the filter.</returns>
        ProductCatalogFilterResults PreprocessProduct(
            ProductCatalog.Product product, ProductCatalog.Product parentProduct, Configurations.ProductCatalogVisualState visualState);

        /// <summary>
        /// Applies the filter
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="parentProduct">The parent product.</param>
        /// <param name="bounding">The bounding.</param>
        /// <param name="arguments">The arguments.</param>
        /// <param name="fillColor">Color of the fill.</param>
        /// <param name="strokeColor">Color of the stroke.</param>
        /// <param name="productClip">Product clip</param>
        /// <returns>The result of the filter.</returns>
        ProductCatalogFilterResults ProcessProduct(
            ProductCatalog.Product product, ProductCatalog.Product parentProduct, 
            LocationRect bounding, ProductCatalogFilterArguments arguments, 
            ref Color fillColor, ref Color strokeColor, out IProductClip productClip);
    }
}
