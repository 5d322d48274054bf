// Stand-in for the chart catalog server's publishing (the NavBox stand-in serves the same file): the
// chart catalog file ProductCatalog.lzma made from a seed catalogue (groups, types, products with
// their bounding box, edition, price and flags) and the seed's paper corrections with the program's own
// ProductCatalog library, and the deltas between its versions. The file is the version (4 bytes,
// little-endian), then the serialized catalog LZMA-compressed (SevenZipHelper); a delta turns the
// version and serialized catalog of one version into those of the next (the program's Auxiliary.Delta:
// the length of the old data, then copy (0, offset, length) and insert (1, length, bytes) commands).
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using MapControl;
using ProductCatalog;
using ProductCatalog.Serializer;
using SevenZip;

namespace NavTrackerBackEnd;

static class CatalogFile
{
    /// <summary>The licensing periods offered, in months.</summary>
    internal static readonly int[] LicensingPeriods = [3, 6, 12];
    /// <summary>The key of Product.Costs that marks a product available for PAYS (pay as you sail).</summary>
    const int Pays = int.MaxValue;
    /// <summary>A correction as the seeds write it, its field names in either case and its type by name.</summary>
    static readonly JsonSerializerOptions CorrectionOptions = new() { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } };

    /// <summary>The catalog of <paramref name="version"/>: the products whose catalogVersion (1 when not set)
    /// is no later. Each product has its bounding box [south, west, north, east] as coverage, its price
    /// (for 12 months; a physical product's is the same for any period) by licensing period, and the flags
    /// that the program reads: IsCancelled, CanBeOrdered (unless cancelled or orderable is false),
    /// IsPhysical, and the PAYS cost; a paper product has its notices to mariners (<paramref name="corrections"/>,
    /// by product code) as Corrections.</summary>
    public static global::ProductCatalog.ProductCatalog Catalog(JsonArray catalogue, uint version, ILookup<string, JsonNode> corrections) =>
        new(catalogue.Select(g =>
        {
            var group = new ProductGroup((string)g!["groupCode"], (string)g["name"]);
            foreach (var t in g["types"]!.AsArray())
            {
                var type = new ProductType(group, (string)t!["typeCode"], (string)t["name"]);
                foreach (var p in t["products"]!.AsArray().Where(p => ((uint?)p!["catalogVersion"] ?? 1) <= version))
                    type.AddProduct(Product(group, type, p!.AsObject(), corrections[(string)p["productCode"]]));
                group.AddProductType(type);
            }
            return group;
        }));

    /// <summary>The price of <paramref name="months"/> of a licence (the seed price is for 12), in USD; a
    /// physical product's is the same for any period.</summary>
    internal static double Price(JsonObject product, int months) => (bool?)product["physical"] == true ? (double)product["price"] : Math.Round((double)product["price"] * months / 12, 2);

    static Product Product(ProductGroup group, ProductType type, JsonObject p, IEnumerable<JsonNode> corrections)
    {
        var price = (double)p["price"];
        var physical = (bool?)p["physical"] == true;
        var cancelled = (bool?)p["cancelled"] == true;
        var product = new Product(group, type, (string)p["productCode"],
            DateTime.Parse((string)p["editionDate"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal))
        {
            Name = (string)p["title"],
            Costs = LicensingPeriods.ToDictionary(m => m, m => Price(p, m)),
        };
        if (p["bbox"] is JsonArray b)
        {
            var (south, west, north, east) = ((double)b[0], (double)b[1], (double)b[2], (double)b[3]);
            product.Coverage = new MultiPolygon { Polygons = [new Polygon { ExteriorRing = [new(south, west), new(north, west), new(north, east), new(south, east), new(south, west)] }] };
        }
        if ((bool?)p["pays"] == true) product.Costs[Pays] = price;
        if (corrections.Any()) product.Corrections = corrections.Select(c => c.Deserialize<ProductItemCorrectionInfo>(CorrectionOptions)).ToArray();
        product.SetFlag(nameof(global::ProductCatalog.Product.KnownFlags.IsCancelled), cancelled);
        product.SetFlag(nameof(global::ProductCatalog.Product.KnownFlags.CanBeOrdered), (bool?)p["orderable"] ?? !cancelled);
        product.SetFlag(nameof(global::ProductCatalog.Product.KnownFlags.IsPhysical), physical);
        return product;
    }

    /// <summary>The version, then the serialized catalog: the data that deltas apply to.</summary>
    public static byte[] Serialized(JsonArray catalogue, uint version, ILookup<string, JsonNode> corrections)
    {
        using var stream = new MemoryStream();
        stream.Write(BitConverter.GetBytes(version));
        ProductCatalogSerializer.SerializeCatalog(Catalog(catalogue, version, corrections), stream);
        return stream.ToArray();
    }

    /// <summary>The published file: the version, then the serialized catalog LZMA-compressed.</summary>
    public static byte[] Compressed(JsonArray catalogue, uint version, ILookup<string, JsonNode> corrections)
    {
        var serialized = Serialized(catalogue, version, corrections);
        using var stream = new MemoryStream();
        stream.Write(serialized, 0, 4);
        SevenZipHelper.Compress(new MemoryStream(serialized, 4, serialized.Length - 4), stream);
        return stream.ToArray();
    }

    /// <summary>The delta of <paramref name="version"/>: from the data of the version before to its own,
    /// the common head and tail copied and the rest inserted.</summary>
    public static byte[] Delta(JsonArray catalogue, uint version, ILookup<string, JsonNode> corrections)
    {
        var from = Serialized(catalogue, version - 1, corrections);
        var to = Serialized(catalogue, version, corrections);
        var head = 0;
        while (head < from.Length && head < to.Length && from[head] == to[head]) head++;
        var tail = 0;
        while (tail < from.Length - head && tail < to.Length - head && from[^(tail + 1)] == to[^(tail + 1)]) tail++;
        using var stream = new MemoryStream();
        using var writer = new BinaryWriter(stream);
        writer.Write(from.Length);
        writer.Write((byte)0); writer.Write(0); writer.Write(head);
        writer.Write((byte)1); writer.Write(to.Length - head - tail); writer.Write(to, head, to.Length - head - tail);
        writer.Write((byte)0); writer.Write(from.Length - tail); writer.Write(tail);
        return stream.ToArray();
    }
}
