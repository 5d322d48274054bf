/*
 * Builds one ENC group with an AVCS and a PRIMAR type, narrows the visual state so AVCS is the
 * only visible type, checks which cells the basic filter passes, then restores the state from a
 * copy kept earlier.
 */
using System;
using ProductCatalog;
using Xunit;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;

namespace ZalroVan.Tests.Ordering
{
    /// <summary>
    /// The catalog on the map: which products the layer's basic filter passes under the visual
    /// state that the op-area and cost views narrow to the vessel's ENC database and restore.
    /// </summary>
    public class ChartCatalogVisualStateTests
    {
        [Fact]
        public void OnlyTheVesselsDatabaseShowsUntilTheStateIsRestored()
        {
            var group = new ProductGroup("ENC", "Charts");
            var avcs = new ProductType(group, "AVCS", "AVCS cells");
            var primar = new ProductType(group, "PRIMAR", "PRIMAR cells");
            group.AddProductType(avcs);
            group.AddProductType(primar);
            var avcsCell = new Product(group, avcs, "GB10", new DateTime(2024, 1, 1));
            var primarCell = new Product(group, primar, "NO10", new DateTime(2024, 1, 1));
            var cancelledCell = new Product(group, avcs, "GB11", new DateTime(2024, 1, 1));
            // The cancelled flag is set by the known flag's name; this AVCS cell is expected to
            // fail the filter even while AVCS is visible.
            cancelledCell.SetFlag(Product.KnownFlags.IsCancelled.ToString(), true);
            avcs.AddProduct(avcsCell);
            avcs.AddProduct(cancelledCell);
            primar.AddProduct(primarCell);

            var state = new ProductCatalogVisualState();
            state.UpdateGroups(new global::ProductCatalog.ProductCatalog(new[] { group }));
            // Saved before the narrowing; the restore at the end expects it to bring back the
            // state as it is here, with PRIMAR passing and the group visible.
            var saved = (ProductCatalogVisualState)state.Clone();
            Assert.True(BasicProductCatalogFilter.IsProductPassesTest(primarCell, null, state, false, true));

            state.SetPropertyToOnlyType("ENC", "AVCS", "IsVisible", true);

            Assert.True(BasicProductCatalogFilter.IsProductPassesTest(avcsCell, null, state, false, true));
            Assert.False(BasicProductCatalogFilter.IsProductPassesTest(primarCell, null, state, false, true));
            Assert.False(BasicProductCatalogFilter.IsProductPassesTest(cancelledCell, null, state, false, true));
            // With one of its types visible and the other not, the group's IsVisible is expected
            // to read null rather than true or false.
            Assert.Null(state.Groups[0].IsVisible);

            state.Reinitialize(saved);

            Assert.True(BasicProductCatalogFilter.IsProductPassesTest(primarCell, null, state, false, true));
            Assert.True(state.Groups[0].IsVisible);
        }
    }
}
