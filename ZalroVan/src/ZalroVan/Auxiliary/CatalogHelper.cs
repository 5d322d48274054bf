namespace ZalroVan.Auxiliary
{
    /// <summary>
    /// Display names of product groups and types, read from the loaded product catalog. Until a
    /// catalog is loaded, or for a code it does not hold, the code itself is the name.
    /// </summary>
    internal static class CatalogHelper
    {
        /// <summary>
        /// The product catalog loaded last; set by ChartCatalogManager when a catalog loads.
        /// </summary>
        public static global::ProductCatalog.ProductCatalog ProductCatalog { get; set; }

        public static string GetGroupNameByCode(string groupCode)
        {
            return ProductCatalog?.FindGroupByCode(groupCode)?.Name ?? groupCode;
        }

        public static string GetTypeNameByCode(string groupCode, string typeCode)
        {
            return ProductCatalog?.FindTypeByCode(groupCode, typeCode)?.Name ?? typeCode;
        }
    }
}
