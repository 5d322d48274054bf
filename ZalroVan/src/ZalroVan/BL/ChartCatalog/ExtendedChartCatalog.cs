/*
 * Bundles a product catalog with its update time and a geo index that is built from that catalog
 * at construction.
 */
namespace ZalroVan.BL.ChartCatalog {
    using System;

    using global::ProductCatalog;

    internal class ExtendedChartCatalog {

        public ExtendedChartCatalog(ProductCatalog productCatalog, DateTime? updateTime) {
            // A null catalog leaves every property null, including UpdateTime and
            // GeoIndexedCatalog.
            if (productCatalog == null) {
                return;
            }

            UpdateTime = updateTime;
            ProductCatalog = productCatalog;

            GeoIndexedCatalog = new GeoIndexedChartCatalog(ProductCatalog);
        }

        public ProductCatalog ProductCatalog { get; private set; }

        public DateTime? UpdateTime { get; private set; }

        public GeoIndexedChartCatalog GeoIndexedCatalog { get; private set; }
    }
}
