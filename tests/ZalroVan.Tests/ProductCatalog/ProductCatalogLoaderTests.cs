using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using ProductCatalog;
using ProductCatalog.Serializer;
using SevenZip;
using Xunit;
using ZalroVan.Auxiliary;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.BL.ProductCatalog;
using ZalroVan.Tests.Online;
using ZalroVan.Tests.Support;
using ZalroVan.UI.Layers;

namespace ZalroVan.Tests.ProductCatalog
{
    /// <summary>
    /// The chart catalog as the program loads it online from the catalog server, here the back-end
    /// stand-in at the ProductCatalogBaseAddress setting: ProductCatalogLoader's own steps in the
    /// order LoadCatalogInternal takes them. That method first reads CurrentConfiguration, and the
    /// loader's slow-load timer is a WPF DispatcherTimer, neither of which the test host can build,
    /// so the loader is made without its constructor and given its download timeout.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class ProductCatalogLoaderTests
    {
        private static readonly ProductCatalogLoader Loader = MakeLoader();
        private readonly BackEndFixture _backEnd;

        public ProductCatalogLoaderTests(BackEndFixture backEnd)
        {
            _backEnd = backEnd;
        }

        private static ProductCatalogLoader MakeLoader()
        {
            var loader = (ProductCatalogLoader)RuntimeHelpers.GetUninitializedObject(typeof(ProductCatalogLoader));
            typeof(ProductCatalogLoader).GetField("_catalogDownloadingTimeout", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loader, TimeSpan.FromMinutes(10.0));
            return loader;
        }

        private static object Call(string method, params object[] args)
        {
            return typeof(ProductCatalogLoader).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Loader, args);
        }

        /// <summary>
        /// The catalog of the server's version downloaded whole, as with no catalog stored; the file
        /// as it is stored.
        /// </summary>
        private static global::ProductCatalog.ProductCatalog Download(out byte[] file, out uint version)
        {
            var args = new object[] { Call("GetCatalogVersionOnTheServer"), null, null };
            var catalog = (global::ProductCatalog.ProductCatalog)Call("LoadProductCatalogFromServer", args);
            file = (byte[])args[1];
            version = (uint)args[2];
            return catalog;
        }

        /// <summary>
        /// The catalog loaded from the stand-in, published as ChartCatalogManager publishes it.
        /// </summary>
        internal static void LoadServedCatalog()
        {
            if (ChartCatalogManager.Instance.ChartCatalog != null)
            {
                return;
            }
            var catalog = Download(out _, out _);
            typeof(ChartCatalogManager).GetProperty(nameof(ChartCatalogManager.ChartCatalog))
                .SetValue(ChartCatalogManager.Instance, new ExtendedChartCatalog(catalog, (DateTime?)Call("GetCatalogLastUpdateTimeFromServer")));
            CatalogHelper.ProductCatalog = catalog;
        }

        /// <summary>
        /// A catalog stored before the server published version 2 (which added the Wadden Sea cell)
        /// is brought to the server's version by the published delta, as LoadCatalogInternal does,
        /// and equals the server's file.
        /// </summary>
        [Fact]
        public void StoredCatalogIsBroughtToTheServersVersionByItsDelta()
        {
            var published = _backEnd.Store.Data["portalData"]["catalogPublished"].AsArray();
            JsonNode latest;
            lock (_backEnd.Store)
            {
                latest = published[1];
                published.RemoveAt(1);
            }
            byte[] stored;
            uint storedVersion;
            try
            {
                Assert.Null(Download(out stored, out storedVersion).FindProduct("ENC", "AVCS", "NL3NL05M", null));
            }
            finally
            {
                lock (_backEnd.Store)
                {
                    published.Add(latest);
                }
            }
            Assert.Equal(1u, storedVersion);

            var serverVersion = (uint?)Call("GetCatalogVersionOnTheServer");
            Assert.Equal(2u, serverVersion);
            Assert.Equal(new DateTime(2025, 3, 6, 6, 0, 0), ((DateTime?)Call("GetCatalogLastUpdateTimeFromServer")).Value.ToUniversalTime());
            var data = Decompress(stored);
            for (var v = storedVersion + 1; v <= serverVersion; v++)
            {
                data = Delta.Apply(data, (byte[])Call("LoadDelta", "ProductCatalog", v));
            }
            var catalog = ProductCatalogSerializer.DeserializeCatalog(new MemoryStream(data, 4, data.Length - 4));

            var product = catalog.FindProduct("ENC", "AVCS", "NL3NL05M", null);
            Assert.Equal("Wadden Sea", product.Name);
            Assert.Equal(7.0, product.Coverage.Bounding.East);
            Assert.True(product.IsFlagSet(Product.KnownFlags.CanBeOrdered.ToString()));
            Assert.True(BasicProductCatalogFilter.IsPaysProduct(catalog.FindProduct("ENC", "AVCS", "DE4DE22M", null)));
            Assert.True(catalog.FindProduct("ENC", "TELROVEL", "TV4A1199", null).IsFlagSet(Product.KnownFlags.IsCancelled.ToString()));
            Download(out var file, out _);
            Assert.Equal(Decompress(file), data);
        }

        /// <summary>
        /// The stored file decompressed behind its version, as LoadDecompressedProductCatalogWithVersionFromStorage
        /// reads it.
        /// </summary>
        private static byte[] Decompress(byte[] file)
        {
            using (var decompressed = new MemoryStream())
            {
                decompressed.Write(file, 0, 4);
                SevenZipHelper.Decompress(new MemoryStream(file, 4, file.Length - 4), decompressed);
                return decompressed.ToArray();
            }
        }
    }
}
