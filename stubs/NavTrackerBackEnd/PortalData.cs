// Stand-in for the outside servers that publish the files NavTracker fetches (under /portaldata/, where
// the program's appSettings ProductCatalogBaseAddress, NewsAddress, UserManualAddress, PiracyDataAddress
// and WeatherEstimationTableAddress point): the chart catalog ProductCatalog.lzma and its deltas
// ProductCatalog-delta-N (CatalogFile, with the seed's paperCorrections), the news banner's text
// ("text;url"), the user manual (PDF), the piracy incidents (bzip2 of a 32-bit length and the JSON) and
// the weather package estimation table (a bzip2 tar whose first file is the JSON table). Each is made
// from the seed (catalogue, portalData, weatherParameters) when asked; GET and HEAD, with byte ranges
// and the file's date as Last-Modified.
using System.Formats.Tar;
using System.Text;
using System.Text.Json.Nodes;
using SharpCompress.Compressors;
using SharpCompress.Compressors.BZip2;

namespace NavTrackerBackEnd;

static class PortalData
{
    public static void Map(WebApplication app)
    {
        Serve(app, "ProductCatalog.lzma", "application/octet-stream", (db, _) => (CatalogFile.Compressed(db.List("catalogue"), Version(db), Corrections(db)), Published(db, Version(db))));
        Serve(app, "ProductCatalog-delta-{version:int}", "application/octet-stream", (db, request) =>
        {
            var version = uint.Parse((string)request.RouteValues["version"]);
            return version < 2 || version > Version(db) ? (null, null) : (CatalogFile.Delta(db.List("catalogue"), version, Corrections(db)), Published(db, version));
        });
        Serve(app, "navtrackernews.txt", "text/plain; charset=utf-8", (db, _) =>
        {
            var news = Section(db)["news"];
            return (Encoding.UTF8.GetBytes($"{news["text"]};{news["url"]}"), null);
        });
        Serve(app, "NavTrackerUserManual.pdf", "application/pdf", (db, _) =>
        {
            var manual = Section(db)["userManual"];
            var title = (string)manual["title"];
            return (Files.Pdf(title, manual["chapters"].AsArray().Select(c => (IReadOnlyList<string>)[(string)c["title"], .. c["lines"].AsArray().Select(l => (string)l)]).ToArray()),
                Store.ParseDate((string)manual["updated"]));
        });
        Serve(app, "PiracyIncidents.bz2", "application/octet-stream", (db, _) =>
        {
            var json = Encoding.UTF8.GetBytes(Pascal(Section(db)["piracy"]).ToJsonString());
            return (BZip2([.. BitConverter.GetBytes(json.Length), .. json]), null);
        });
        Serve(app, "WeatherEstimationTable.bzip2", "application/octet-stream", (db, _) => (BZip2(Tar("WeatherEstimationTable.json", EstimationTable(db))), null));
    }

    static void Serve(WebApplication app, string name, string contentType, Func<Store, HttpRequest, (byte[] Data, DateTime? Time)> make) =>
        app.MapMethods("portaldata/" + name, ["GET", "HEAD"], (HttpContext http, Store db) =>
        {
            (byte[] Data, DateTime? Time) file;
            lock (db) file = make(db, http.Request);
            return file.Data == null ? Results.NotFound() : Results.File(file.Data, contentType, lastModified: file.Time, enableRangeProcessing: true);
        });

    static JsonObject Section(Store db) => db.Data["portalData"].AsObject();

    /// <summary>The seed's paper corrections by product.</summary>
    static ILookup<string, JsonNode> Corrections(Store db) => db.All("paperCorrections").ToLookup(x => (string)x["productId"], x => (JsonNode)x);

    /// <summary>The catalog's version: one for each publication date in portalData.catalogPublished.</summary>
    static uint Version(Store db) => (uint)Section(db)["catalogPublished"].AsArray().Count;

    static DateTime Published(Store db, uint version) => Store.ParseDate((string)Section(db)["catalogPublished"][(int)version - 1]);

    /// <summary>The seed's names (camelCase) as the program's classes name them (PascalCase).</summary>
    static JsonNode Pascal(JsonNode node) => node switch
    {
        JsonObject o => new JsonObject(o.Select(p => KeyValuePair.Create(char.ToUpperInvariant(p.Key[0]) + p.Key[1..], Pascal(p.Value)))),
        JsonArray a => new JsonArray(a.Select(Pascal).ToArray()),
        _ => node?.DeepClone(),
    };

    /// <summary>A row for each weather parameter and resolution: its grid step, its bytes per node and
    /// forecast step, and the forecast steps a day.</summary>
    static byte[] EstimationTable(Store db)
    {
        var table = Section(db)["weatherEstimation"];
        return Encoding.UTF8.GetBytes(new JsonArray(db.All("weatherParameters").SelectMany(p => table["gridSteps"].AsObject().Select(r => (JsonNode)new JsonObject
        {
            ["code"] = (string)p["code"], ["resolution"] = r.Key, ["gridStep"] = (double)r.Value,
            ["nodeSize"] = (double)table["nodeSizes"][(string)p["code"]], ["stepsPerDay"] = (int)table["stepsPerDay"],
        })).ToArray()).ToJsonString());
    }

    static byte[] Tar(string name, byte[] data)
    {
        using var stream = new MemoryStream();
        using (var writer = new TarWriter(stream, TarEntryFormat.Ustar, true))
            writer.WriteEntry(new UstarTarEntry(TarEntryType.RegularFile, name) { DataStream = new MemoryStream(data) });
        return stream.ToArray();
    }

    static byte[] BZip2(byte[] data)
    {
        var stream = new MemoryStream();
        using (var bz2 = new BZip2Stream(stream, CompressionMode.Compress, false))
            bz2.Write(data);
        return stream.ToArray();
    }
}
