/*
 * Tests the product catalog library without a server. Product keys match ignoring case but not
 * edition, and sort codes by their number. Lookups without an edition give the latest edition.
 * Products and correction infos compare by value, and the serializer round-trips a catalog.
 * MakeCatalog builds the shared fixture: one group, one type, and two codes with two editions
 * each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MapControl;
using ProductCatalog;
using ProductCatalog.Serializer;
using Xunit;

namespace ZalroVan.Tests.ProductCatalog
{
    public class ProductCatalogTests
    {
        private static readonly DateTime Edition1 = new DateTime(2020, 1, 1);
        private static readonly DateTime Edition2 = new DateTime(2021, 6, 1);

        /// <summary>
        /// Products are added GB10 before GB2 and the newer edition first, the reverse of the
        /// sorted order expected in KeysOrderCodesByTheirNumberThenEdition, so that test shows the
        /// type sorts what it holds.
        /// </summary>
        private static global::ProductCatalog.ProductCatalog MakeCatalog(out ProductType type)
        {
            var group = new ProductGroup("ENC", "Charts");
            type = new ProductType(group, "AVCS", "Cells");
            group.AddProductType(type);
            foreach (var code in new[] { "GB10", "GB2" })
            {
                type.AddProduct(new Product(group, type, code, Edition2));
                type.AddProduct(new Product(group, type, code, Edition1));
            }
            return new global::ProductCatalog.ProductCatalog(new[] { group });
        }

        [Fact]
        public void KeysMatchIgnoringCaseInHashedLookups()
        {
            var key = new Product.Key("ENC", "AVCS", "GB10", Edition1);
            var set = new HashSet<Product.Key> { key };

            // Group, type and code match ignoring case even in a hashed set, so the hash must
            // ignore case too; the edition date still counts.
            Assert.Contains(new Product.Key("enc", "avcs", "gb10", Edition1), set);
            Assert.DoesNotContain(new Product.Key("ENC", "AVCS", "GB10", Edition2), set);
            // EqualsWithoutEditionDate matches a key with a null edition.
            Assert.True(key.EqualsWithoutEditionDate(new Product.Key("ENC", "AVCS", "gb10", null)));
        }

        [Fact]
        public void KeysOrderCodesByTheirNumberThenEdition()
        {
            MakeCatalog(out var type);

            var keys = type.Products.Select(p => p.ProductKey.ToString()).ToArray();

            // GB2 precedes GB10 although "GB10" sorts first as a plain string. The edition prints
            // day first: Edition2, June 1 2021, becomes 01-06-2021.
            Assert.Equal(new[] { "ENC-AVCS-GB2-01-01-2020", "ENC-AVCS-GB2-01-06-2021", "ENC-AVCS-GB10-01-01-2020", "ENC-AVCS-GB10-01-06-2021" }, keys);
            // For the same code, a null edition sorts before any dated one.
            Assert.True(new Product.Key("ENC", "AVCS", "GB2", null) < new Product.Key("ENC", "AVCS", "GB2", Edition1));
            Assert.True(new Product.Key("ENC", "AVCS", "GB10", Edition1) > new Product.Key("ENC", "AVCS", "GB2", Edition2));
        }

        [Fact]
        public void FindProductWithoutEditionGivesTheLatest()
        {
            var catalog = MakeCatalog(out _);

            // A null edition gives the latest of the two editions, Edition2, and lower-case group
            // and type codes still find it.
            Assert.Equal(Edition2, catalog.FindProduct("enc", "avcs", "GB10", null).ProductKey.EditionDate);
            Assert.Equal(Edition1, catalog.FindProduct(new Product.Key("ENC", "AVCS", "GB10", Edition1)).ProductKey.EditionDate);
            Assert.Null(catalog.FindProduct("ENC", "AVCS", "GB99", null));
            Assert.Equal(2, catalog.FindProductEditions("ENC", "AVCS", "GB2").Count);
            // A type code differing only in case from an existing one is refused.
            Assert.Throws<ArgumentException>(() => catalog.FindGroupByCode("ENC").AddProductType(new ProductType(null, "avcs", "again")));
        }

        [Fact]
        public void ProductsAreEqualByKeyAndContent()
        {
            var group = new ProductGroup("ENC", "Charts");
            var type = new ProductType(group, "AVCS", "Cells");
            // Each call builds a new product with the same key and contents, differing only by the
            // name passed.
            Product Make(string name) => new Product(group, type, "GB10", Edition1)
            {
                Name = name,
                Scale = 50000,
                Costs = new Dictionary<int, double> { { 12, 3.5 } },
                Corrections = new[] { new ProductItemCorrectionInfo { NmNumber = 5, Year = 2020 } },
            };

            var product = Make("Dover");
            // Names that differ only in case count as equal, with equal hashes.
            Assert.True(product == Make("DOVER"));
            Assert.Equal(product.GetHashCode(), Make("DOVER").GetHashCode());
            Assert.True(new ProductEqualityComparer().Equals(product, Make("Dover")));
            Assert.False(product == Make("Calais"));

            var other = Make("Dover");
            // Each Make call creates its own Costs dictionary, so changing one price compares
            // contents, not the shared reference.
            other.Costs[12] = 4;
            Assert.NotEqual(product, other);
            other.SetFlag(Product.KnownFlags.IsDigital.ToString(), true);
            Assert.True(other.IsFlagSet("IsDigital"));
            // Setting a flag to null clears it, and IsFlagSet then gives null rather than false.
            other.SetFlag("IsDigital", null);
            Assert.Null(other.IsFlagSet("IsDigital"));
        }

        [Fact]
        public void CorrectionInfosCompareByValueAndSortOldestFirst()
        {
            var info = new ProductItemCorrectionInfo { NmNumber = -1234, Year = 2007, PublicationYear = 2007, PublicationWeekNumber = 3, Type = ProductItemCorrectionInfo.CorrectionType.Temporary };
            var same = new ProductItemCorrectionInfo { NmNumber = -1234, Year = 2007, PublicationYear = 2007, PublicationWeekNumber = 3, Type = ProductItemCorrectionInfo.CorrectionType.Temporary };
            Assert.True(info == same);
            Assert.Equal(info.GetHashCode(), same.GetHashCode());
            // The string is built from the parts: the negative number -1234 shows as 1234 with
            // (Canc.) after it, Temporary adds (T), and year 2007 shows as 7.
            Assert.Equal("1234(T)/7 (Canc.)", info.GetNameString());

            var later = new ProductItemCorrectionInfo { NmNumber = 10, Year = 2007, PublicationYear = 2007, PublicationWeekNumber = 4 };
            var list = new List<ProductItemCorrectionInfo> { later, info };
            // Both are from publication year 2007; week 3 sorts before week 4, so the oldest comes
            // first.
            list.Sort(new ProductItemCorrectionInfoComparer());
            Assert.Same(info, list[0]);
            // A correction with no type set gets no tag: 10/7.
            Assert.Equal("10/7", later.GetNameString());
        }

        [Fact]
        public void CatalogFileRoundTripsUnderTheHeaderTheLoaderChecks()
        {
            var catalog = MakeCatalog(out var type);
            var product = type.Products.First();
            product.Name = "Dover";
            // The ring is closed by repeating its first point.
            product.Coverage = new MultiPolygon { Polygons = new[] { new Polygon { ExteriorRing = new[] { new Location(1, 2), new Location(3, 4), new Location(1, 2) } } } };
            product.Costs = new Dictionary<int, double> { { 12, 3.5 } };
            product.Corrections = new[] { new ProductItemCorrectionInfo { NmNumber = 5, Year = 2020, Type = ProductItemCorrectionInfo.CorrectionType.Preliminary } };
            product.SubProducts = new[] { new Product(type.ProductGroup, type, "GB2A", null) };
            product.SetFlag("CanBeOrdered", true);
            // A flag set to false must come back as false, not as unset.
            type.SetFlag("IsDigital", false);

            var stream = new MemoryStream();
            ProductCatalogSerializer.SerializeCatalog(catalog, stream);
            var bytes = stream.ToArray();
            var read = ProductCatalogSerializer.DeserializeCatalog(new MemoryStream(bytes));

            // The loader tells a raw catalog from an LZMA one by these first bytes.
            Assert.Equal(new byte[] { 32, 16, 32, 14, 80, 114, 111, 100, 117, 99, 116, 67, 97, 116, 97, 108, 111, 103 }, bytes.Take(18).ToArray());
            Assert.Equal(type.Products, read.FindTypeByCode("ENC", "AVCS").Products);
            Assert.False(read.FindTypeByCode("ENC", "AVCS").IsFlagSet("IsDigital"));
            // The expected bounding spans the ring's points (1, 2) and (3, 4).
            Assert.Equal(new LocationRect(3, 2, 1, 4), read.FindProduct(product.ProductKey).Coverage.Bounding);
            // A buffer without the header is refused with InvalidDataException.
            Assert.Throws<InvalidDataException>(() => ProductCatalogSerializer.DeserializeCatalog(new MemoryStream(new byte[40])));
        }
    }
}
