using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The filters that decide which catalog products the map draws and in which colours, in the
    /// order they are applied, with the legend of those colours.
    /// </summary>
    internal class ProductCatalogFilters
    {
        public ProductCatalogFilters(ObservableCollection<IProductCatalogFilter> filters, List<MapLegendItem> legend)
        {
            Filters = filters;
            Legend = legend;
        }

        public ObservableCollection<IProductCatalogFilter> Filters { get; private set; }

        public List<MapLegendItem> Legend { get; private set; }
    }

    /// <summary>
    /// What a filter hands the layer to limit a product's drawing to part of its coverage; the
    /// layer draws the whole coverage when no filter gives one.
    /// </summary>
    internal interface IProductClip
    {
    }
}
