// Stand-in for the NavTracker back end: the ports database. Each version of the database is one
// binary file of the seed's ports up to that version (a port's "version", 1 if absent; per port:
// latitude and longitude as little-endian doubles, then the name and the country as
// length-prefixed UTF-8), named by the upper-case hex SHA-256 of its bytes. A client that holds an
// older version gets the deltas from it to the current one (the format Auxiliary.Delta applies:
// the old length, then copy and insert commands), each named by the SHA-256 of its bytes; any other
// client gets the whole current file.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class PortOps
{
    public static void Map(WebApplication app)
    {
        app.Op("GetPortDatabaseUpdates", c =>
        {
            var versions = Versions(c.Db);
            var held = versions.FindIndex(v => v.Id == c.Q("fileId"));
            var deltas = new JsonArray();
            for (var i = held < 0 ? versions.Count - 1 : held; i < versions.Count - 1; i++)
                deltas.Add(Id(Delta(versions[i].Data, versions[i + 1].Data)));
            return new JsonObject { ["currentDatabaseFileId"] = versions[^1].Id, ["deltasFileIds"] = deltas };
        });
        app.Op("GetPortDatabaseFile", c =>
        {
            var versions = Versions(c.Db);
            var id = c.Str("fileId");
            var data = id == versions[^1].Id ? versions[^1].Data
                : versions.Zip(versions.Skip(1), (from, to) => Delta(from.Data, to.Data)).FirstOrDefault(d => Id(d) == id);
            return data != null ? new FileReply(data) : throw Fail.NotFound("ports file " + id);
        });
    }

    static List<(string Id, byte[] Data)> Versions(Store db)
    {
        var ports = db.All("ports").ToList();
        return ports.Select(p => (int?)p["version"] ?? 1).Distinct().Order()
            .Select(version => File(ports.Where(p => ((int?)p["version"] ?? 1) <= version)))
            .Select(data => (Id(data), data)).ToList();
    }

    static string Id(byte[] data) => Convert.ToHexString(SHA256.HashData(data));

    static byte[] File(IEnumerable<JsonObject> ports)
    {
        using var ms = new MemoryStream();
        using (var w = new BinaryWriter(ms, Encoding.UTF8, true))
        {
            foreach (var p in ports)
            {
                w.Write((double)p["lat"]);
                w.Write((double)p["lon"]);
                foreach (var text in new[] { (string)p["name"], (string)p["country"] })
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    w.Write((byte)bytes.Length);
                    w.Write(bytes);
                }
            }
        }
        return ms.ToArray();
    }

    /// <summary>The delta from one version to the next: the common head and tail copied, the rest inserted.</summary>
    static byte[] Delta(byte[] from, byte[] to)
    {
        var head = 0;
        while (head < from.Length && head < to.Length && from[head] == to[head]) head++;
        var tail = 0;
        while (tail < from.Length - head && tail < to.Length - head && from[^(tail + 1)] == to[^(tail + 1)]) tail++;
        using var ms = new MemoryStream();
        using (var w = new BinaryWriter(ms, Encoding.UTF8, true))
        {
            w.Write(from.Length);
            w.Write((byte)0); w.Write(0); w.Write(head);
            w.Write((byte)1); w.Write(to.Length - head - tail); w.Write(to, head, to.Length - head - tail);
            w.Write((byte)0); w.Write(from.Length - tail); w.Write(tail);
        }
        return ms.ToArray();
    }
}
