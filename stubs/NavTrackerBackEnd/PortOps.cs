// Stand-in for the NavTracker back end: the ports database. One binary file built from the seed's ports
// (per port: latitude and longitude as little-endian doubles, then the name and the country as
// length-prefixed UTF-8), named by the upper-case hex SHA-256 of its bytes; no deltas.
using System.Security.Cryptography;
using System.Text;

namespace NavTrackerBackEnd;

static class PortOps
{
    public static void Map(WebApplication app)
    {
        app.Op("GetPortDatabaseUpdates", c =>
        {
            var (id, _) = File(c.Db);
            return new System.Text.Json.Nodes.JsonObject { ["currentDatabaseFileId"] = id, ["deltasFileIds"] = new System.Text.Json.Nodes.JsonArray() };
        });
        app.Op("GetPortDatabaseFile", c =>
        {
            var (id, data) = File(c.Db);
            return c.Str("fileId") == id ? new FileReply(data) : throw Fail.NotFound("ports file " + c.Q("fileId"));
        });
    }

    static (string Id, byte[] Data) File(Store db)
    {
        using var ms = new MemoryStream();
        using (var w = new BinaryWriter(ms, Encoding.UTF8, true))
        {
            foreach (var p in db.All("ports"))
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
        var data = ms.ToArray();
        return (Convert.ToHexString(SHA256.HashData(data)), data);
    }
}
