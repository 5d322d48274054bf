/*
 * Stores a small chart catalog as the loader keeps it, a 4-byte version before the compressed
 * catalog, reads it back with the version kept in front, applies a byte delta that turns it into
 * the next version, and reads the result. Serialize builds the catalogs to compare and MakeDelta
 * the copy-and-insert delta that Delta.Apply reads.
 */
using System;
using System.IO;
using System.Linq;
using MapControl;
using ProductCatalog;
using ProductCatalog.Serializer;
using SevenZip;
using Xunit;
using ZalroVan.Auxiliary;

namespace ZalroVan.Tests.Ordering
{
    /// <summary>
    /// The chart catalog as the loader keeps it (a 4-byte version, then the catalog compressed)
    /// and updates it: decompressed behind its version, a published delta applied, then read.
    /// </summary>
    public class ChartCatalogUpdateTests
    {
        /// <summary>
        /// Builds one group ENC with one type AVCS holding one cell per code, each named "Cell "
        /// plus its code with the same date and square coverage, and returns the serialized bytes
        /// without version or compression.
        /// </summary>
        private static byte[] Serialize(params string[] codes)
        {
            var group = new ProductGroup("ENC", "Charts");
            var type = new ProductType(group, "AVCS", "Cells");
            group.AddProductType(type);
            foreach (var code in codes)
            {
                type.AddProduct(new Product(group, type, code, new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                {
                    Name = "Cell " + code,
                    Coverage = new MultiPolygon { Polygons = new[] { new Polygon { ExteriorRing = new[] { new Location(50, 1), new Location(51, 1), new Location(51, 2), new Location(50, 1) } } } },
                });
            }
            using (var stream = new MemoryStream())
            {
                ProductCatalogSerializer.SerializeCatalog(new global::ProductCatalog.ProductCatalog(new[] { group }), stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A delta as the server makes it: the common head and tail copied, the rest inserted.
        /// </summary>
        private static byte[] MakeDelta(byte[] from, byte[] to)
        {
            // head counts the leading bytes both arrays share and tail the trailing ones, tail
            // kept below what head leaves in each so the runs never overlap; from {1,2,3,4} to
            // {1,2,9,3,4} gives head 2 and tail 2.
            var head = 0;
            while (head < from.Length && head < to.Length && from[head] == to[head]) head++;
            var tail = 0;
            while (tail < from.Length - head && tail < to.Length - head && from[from.Length - 1 - tail] == to[to.Length - 1 - tail]) tail++;
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // The delta opens with its source's length, then copies head bytes from offset 0,
                // inserts the target's middle, and copies tail bytes from from.Length - tail; the
                // example gives copy 2 at 0, insert the byte 9, copy 2 at 2.
                writer.Write(from.Length);
                writer.Write((byte)0); writer.Write(0); writer.Write(head);
                writer.Write((byte)1); writer.Write(to.Length - head - tail); writer.Write(to, head, to.Length - head - tail);
                writer.Write((byte)0); writer.Write(from.Length - tail); writer.Write(tail);
                return stream.ToArray();
            }
        }

        [Fact]
        public void StoredCatalogTakesAnIncrementalUpdate()
        {
            var version1 = Serialize("GB10", "GB20");
            var version2 = Serialize("GB10", "GB15", "GB20");
            var path = Path.GetTempFileName();
            try
            {
                using (var file = File.Create(path))
                {
                    file.Write(BitConverter.GetBytes(1u), 0, 4);
                    SevenZipHelper.Compress(new MemoryStream(version1), file);
                }

                byte[] data;
                using (var file = File.OpenRead(path))
                using (var decompressed = new MemoryStream())
                {
                    var version = new byte[4];
                    file.Read(version, 0, 4);
                    Assert.Equal(1u, BitConverter.ToUInt32(version, 0));
                    // The version goes back in front of the decompressed catalog so the bytes
                    // match the layout the delta is made against, whose target likewise begins
                    // with version 2.
                    decompressed.Write(version, 0, 4);
                    SevenZipHelper.Decompress(file, decompressed);
                    data = decompressed.ToArray();
                }

                data = Delta.Apply(data, MakeDelta(data, BitConverter.GetBytes(2u).Concat(version2).ToArray()));

                // The catalog starts after the 4 version bytes.
                var catalog = ProductCatalogSerializer.DeserializeCatalog(new MemoryStream(data, 4, data.Length - 4));
                var product = catalog.FindProduct("ENC", "AVCS", "GB15", null);
                Assert.Equal("Cell GB15", product.Name);
                Assert.Equal(3, catalog.FindTypeByCode("ENC", "AVCS").Products.Count());
                Assert.Equal(51, product.Coverage.Polygons[0].ExteriorRing[1].Latitude);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DeltaForOtherDataIsRefused()
        {
            var version1 = Serialize("GB10");
            var delta = MakeDelta(version1, Serialize("GB10", "GB11"));

            // The source handed to Apply is one byte shorter than the one the delta was made from,
            // whose length opens the delta.
            Assert.Throws<InvalidDataException>(() => Delta.Apply(version1.Skip(1).ToArray(), delta));
        }
    }
}
