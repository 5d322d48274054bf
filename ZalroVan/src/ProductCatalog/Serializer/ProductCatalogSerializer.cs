/*
 * Reads and writes a product catalog as one binary stream, groups holding types holding products,
 * each level written fully before its flags. DeserializeCatalog must read values in exactly the
 * order SerializeCatalog and WriteProduct write them, since no field carries a tag or length. Each
 * reference may be absent, so a bool precedes it through WriteNullable and ReadNullable. Every
 * collection goes through WriteList and ReadList as an Int32 count followed by its items. Both
 * directions leave the caller's stream open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MapControl;

namespace ProductCatalog.Serializer
{
    /// <summary>
    /// The catalog file: the header section (the bytes 0x20 0x10 0x20 and the string
    /// "ProductCatalog"), then the groups, each with its types, each with its products, written
    /// by BinaryWriter (strings length-prefixed UTF-8, numbers little-endian). A value that may be
    /// null is preceded by a bool that tells whether it is there; a list is preceded by its count;
    /// dates are UTC ticks; each group, type and product ends with its flags.
    /// </summary>
    public static class ProductCatalogSerializer
    {
        private static readonly byte[] SectionStart = { 0x20, 0x10, 0x20 };
        private const string CatalogName = "ProductCatalog";

        public static ProductCatalog DeserializeCatalog(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                // Both header parts must match, or the data is refused before any group is read.
                if (!reader.ReadBytes(SectionStart.Length).SequenceEqual(SectionStart) || reader.ReadString() != CatalogName)
                    throw new InvalidDataException("Not a product catalog");

                var groups = ReadList(reader, () =>
                {
                    // The group is built before its types because each type and product is
                    // constructed with a reference to it. Its types are attached after they are
                    // all read.
                    var group = new ProductGroup(ReadNullable(reader, reader.ReadString), ReadNullable(reader, reader.ReadString));
                    var types = ReadList(reader, () =>
                    {
                        var type = new ProductType(group, ReadNullable(reader, reader.ReadString), ReadNullable(reader, reader.ReadString));
                        // Products are added to the type only after the whole list is read. The
                        // type's flags follow, matching the write order where WriteFlags comes
                        // after the product list.
                        foreach (var product in ReadList(reader, () => ReadProduct(reader, group, type)))
                        {
                            type.AddProduct(product);
                        }
                        ReadFlags(reader, type);
                        return type;
                    });
                    types.ForEach(group.AddProductType);
                    ReadFlags(reader, group);
                    return group;
                });

                return new ProductCatalog(groups);
            }
        }

        public static void SerializeCatalog(ProductCatalog catalog, Stream stream)
        {
            // The final true leaves the stream open after the writer is disposed, as the reader
            // does on the read side.
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(SectionStart);
                writer.Write(CatalogName);
                WriteList(writer, catalog.CatalogGroups, group =>
                {
                    WriteNullable(writer, group.Code, writer.Write);
                    WriteNullable(writer, group.Name, writer.Write);
                    // ToList gives WriteList the IList and Count it needs to write the count
                    // before the items.
                    WriteList(writer, group.ProductTypes.ToList(), type =>
                    {
                        WriteNullable(writer, type.Code, writer.Write);
                        WriteNullable(writer, type.Name, writer.Write);
                        WriteList(writer, type.Products.ToList(), product => WriteProduct(writer, product));
                        WriteFlags(writer, type);
                    });
                    WriteFlags(writer, group);
                });
            }
        }

        private static Product ReadProduct(BinaryReader reader, ProductGroup group, ProductType type)
        {
            // The constructor arguments, code then edition date, are read before the initializer
            // assignments. Those run top to bottom, so reads follow WriteProduct's order: name,
            // scale, new edition date, coverage, costs, sub-products, corrections, flags.
            var product = new Product(group, type, ReadNullable(reader, reader.ReadString), ReadDate(reader))
            {
                Name = ReadNullable(reader, reader.ReadString),
                Scale = reader.ReadBoolean() ? reader.ReadUInt32() : (uint?)null,
                NewEditionDate = ReadDate(reader),
                Coverage = ReadNullable(reader, () => new MultiPolygon
                {
                    Polygons = ReadNullable(reader, () => ReadArray(reader, () => new Polygon
                    {
                        ExteriorRing = ReadNullable(reader, () => ReadRing(reader)),
                        InteriorRings = ReadNullable(reader, () => ReadArray(reader, () => ReadRing(reader))),
                    })),
                }),
                Costs = ReadNullable(reader, () => ReadList(reader, () => new KeyValuePair<int, double>(reader.ReadInt32(), reader.ReadDouble()))
                                                   .ToDictionary(c => c.Key, c => c.Value)),
                SubProducts = ReadNullable(reader, () => ReadArray(reader, () => ReadProduct(reader, group, type))),
                Corrections = ReadNullable(reader, () => ReadArray(reader, () => new ProductItemCorrectionInfo
                {
                    NmNumber = reader.ReadInt32(),
                    Year = reader.ReadInt32(),
                    PublicationWeekNumber = reader.ReadInt32(),
                    PublicationYear = reader.ReadInt32(),
                    Type = (ProductItemCorrectionInfo.CorrectionType)reader.ReadInt32(),
                    IsCancelled = reader.ReadBoolean(),
                })),
            };
            ReadFlags(reader, product);
            return product;
        }

        private static void WriteProduct(BinaryWriter writer, Product product)
        {
            WriteNullable(writer, product.ProductKey.ProductCode, writer.Write);
            WriteDate(writer, product.ProductKey.EditionDate);
            WriteNullable(writer, product.Name, writer.Write);
            // Scale is a value type and cannot use WriteNullable, which requires a class, so its
            // presence bool is written here by hand.
            writer.Write(product.Scale.HasValue);
            if (product.Scale.HasValue)
                writer.Write(product.Scale.Value);
            WriteDate(writer, product.NewEditionDate);
            // Coverage nests three optional levels: the multipolygon, its polygon array, and each
            // polygon's exterior ring and interior ring array. Each level gets its own presence
            // bool.
            WriteNullable(writer, product.Coverage, coverage => WriteNullable(writer, coverage.Polygons, polygons => WriteList(writer, polygons, polygon =>
            {
                WriteNullable(writer, polygon.ExteriorRing, ring => WriteRing(writer, ring));
                WriteNullable(writer, polygon.InteriorRings, rings => WriteList(writer, rings, ring => WriteRing(writer, ring)));
            })));
            // A dictionary is written as a count of Int32 key and double value pairs; a key
            // repeated in the data would make ToDictionary throw when read.
            WriteNullable(writer, product.Costs, costs => WriteList(writer, costs.ToList(), cost =>
            {
                writer.Write(cost.Key);
                writer.Write(cost.Value);
            }));
            // Sub-products are written by the same method recursively; on reading they receive the
            // parent's group and type.
            WriteNullable(writer, product.SubProducts, subProducts => WriteList(writer, subProducts, subProduct => WriteProduct(writer, subProduct)));
            WriteNullable(writer, product.Corrections, corrections => WriteList(writer, corrections, correction =>
            {
                writer.Write(correction.NmNumber);
                writer.Write(correction.Year);
                writer.Write(correction.PublicationWeekNumber);
                writer.Write(correction.PublicationYear);
                // The correction type is stored as its Int32 value and cast back on reading, so
                // the enum's numbers must not change.
                writer.Write((int)correction.Type);
                writer.Write(correction.IsCancelled);
            }));
            WriteFlags(writer, product);
        }

        /// <summary>
        /// A ring is its count of locations, then latitude and longitude of each.
        /// </summary>
        private static Location[] ReadRing(BinaryReader reader)
        {
            // Arguments are evaluated left to right, so the two doubles are taken in the order
            // written, latitude then longitude.
            return ReadArray(reader, () => new Location(reader.ReadDouble(), reader.ReadDouble()));
        }

        private static void WriteRing(BinaryWriter writer, Location[] ring)
        {
            WriteList(writer, ring, location =>
            {
                writer.Write(location.Latitude);
                writer.Write(location.Longitude);
            });
        }

        private static DateTime? ReadDate(BinaryReader reader)
        {
            // A date is a presence bool and then Int64 ticks. The ticks come back with Kind set to
            // UTC, whatever Kind the written value had.
            return reader.ReadBoolean() ? new DateTime(reader.ReadInt64(), DateTimeKind.Utc) : (DateTime?)null;
        }

        private static void WriteDate(BinaryWriter writer, DateTime? date)
        {
            writer.Write(date.HasValue);
            if (date.HasValue)
                writer.Write(date.Value.Ticks);
        }

        /// <summary>
        /// Flags are a count, then for each a string name and a bool value, each handed to SetFlag.
        /// </summary>
        private static void ReadFlags(BinaryReader reader, FlagsContainer container)
        {
            foreach (var flag in ReadList(reader, () => new KeyValuePair<string, bool>(reader.ReadString(), reader.ReadBoolean())))
            {
                container.SetFlag(flag.Key, flag.Value);
            }
        }

        private static void WriteFlags(BinaryWriter writer, FlagsContainer container)
        {
            WriteList(writer, container.Flags.ToList(), flag =>
            {
                writer.Write(flag.Key);
                writer.Write(flag.Value);
            });
        }

        /// <summary>
        /// The class constraint lets null stand for absence; nullable value types such as scale and
        /// dates use their own bool and value code instead.
        /// </summary>
        private static T ReadNullable<T>(BinaryReader reader, Func<T> read) where T : class
        {
            return reader.ReadBoolean() ? read() : null;
        }

        /// <summary>
        /// The bool is written even for null so the reader knows whether to call read. Write runs
        /// only when there is a value.
        /// </summary>
        private static void WriteNullable<T>(BinaryWriter writer, T value, Action<T> write) where T : class
        {
            writer.Write(value != null);
            if (value != null)
                write(value);
        }

        private static List<T> ReadList<T>(BinaryReader reader, Func<T> read)
        {
            // The count comes straight from the stream. Zero gives an empty list, not null, so an
            // empty list and a missing one stay distinct. A negative count makes the List
            // constructor throw.
            var count = reader.ReadInt32();
            var list = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                list.Add(read());
            }

            return list;
        }

        private static T[] ReadArray<T>(BinaryReader reader, Func<T> read)
        {
            // Arrays are stored exactly as lists are, so WriteList serves both, since arrays
            // implement IList.
            return ReadList(reader, read).ToArray();
        }

        private static void WriteList<T>(BinaryWriter writer, IList<T> items, Action<T> write)
        {
            // The count is written as Int32, matching the ReadInt32 in ReadList.
            writer.Write(items.Count);
            foreach (var item in items)
            {
                write(item);
            }
        }
    }
}
