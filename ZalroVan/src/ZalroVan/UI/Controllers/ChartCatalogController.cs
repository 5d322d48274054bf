/*
 * Creates the chart catalog map layer and binds its catalog to ChartCatalogManager and its left
 * and right product click commands to ProductsEventsManager. It then places the layer at z-index 7
 * on the map and runs the catalog load command if one exists. Because the bindings are set before
 * loading, the loaded catalog reaches the layer through its binding.
 */
using MapControl;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ZalroVan.UI.Controllers
{
    internal class ChartCatalogController
    {
        private const int ChartCatalogLayerPriority = 7;

        private readonly ChartCatalogMapLayer _layer;

        public ChartCatalogController(Map map)
        {
            var chartCatalogManager = ChartCatalogManager.Instance;
            _layer = new ChartCatalogMapLayer();
            _layer.SetBinding(ChartCatalogMapLayer.ChartCatalogProperty,
                new Binding(nameof(ChartCatalogManager.ChartCatalog)) { Source = chartCatalogManager });
            _layer.SetBinding(ChartCatalogMapLayer.ProductLeftButtonClickCommandProperty,
                new Binding(nameof(CurrentConfiguration.Instance.ProductCatalogVisualState.ProductsEventsManager.ProductLeftButtonClickCommand))
                {
                    Source = CurrentConfiguration.Instance.ProductCatalogVisualState.ProductsEventsManager
                });
            _layer.SetBinding(ChartCatalogMapLayer.ProductRightButtonClickCommandProperty,
                new Binding(nameof(CurrentConfiguration.Instance.ProductCatalogVisualState.ProductsEventsManager.ProductRightButtonClickCommand))
                {
                    Source = CurrentConfiguration.Instance.ProductCatalogVisualState.ProductsEventsManager
                });

            Panel.SetZIndex(_layer, ChartCatalogLayerPriority);
            map.Children.Add(_layer);
            // The null-conditional call skips loading when the manager exposes no load command.
            chartCatalogManager.LoadProductCatalogCommand?.Execute(null);
        }
    }
}
