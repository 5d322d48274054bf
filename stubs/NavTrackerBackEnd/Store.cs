// Stand-in for the NavTracker back end: its database. It loads the seed data file (seed.json) and keeps
// in memory what the program saves; tokens are three-part JWTs signed with a key made at start.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

public sealed class Store
{
    readonly byte[] _key = RandomNumberGenerator.GetBytes(32);
    readonly Dictionary<string, (int UserId, DateTime Expiry)> _refreshTokens = new();

    public Store(JsonObject data, int tokenLifetimeSeconds)
    {
        Data = data;
        TokenLifetimeSeconds = tokenLifetimeSeconds;
        Started = DateTime.UtcNow;
    }

    public JsonObject Data { get; }
    public int TokenLifetimeSeconds { get; }
    public DateTime Started { get; }

    public static JsonObject LoadSeed()
    {
        using var stream = typeof(Store).Assembly.GetManifestResourceStream("seed.json");
        return JsonNode.Parse(stream)!.AsObject();
    }

    public static DateTime ParseDate(string s) =>
        DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);

    public static string Iso(DateTime t) => t.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

    /// <summary>With the fraction of the second, for times that a later request sends back to compare.</summary>
    public static string IsoExact(DateTime t) => t.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture);

    // ---- collections ----
    public JsonArray List(string name) => Data[name] as JsonArray ?? (JsonArray)(Data[name] = new JsonArray());
    public IEnumerable<JsonObject> All(string name) => List(name).Select(n => n.AsObject());
    public JsonObject Find(string name, int id) => FindOrNull(name, id) ?? throw Fail.NotFound($"{name} {id}");
    public JsonObject FindOrNull(string name, int id) => All(name).FirstOrDefault(o => (int?)o["id"] == id);
    public int NextId(string name) => All(name).Select(o => (int?)o["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
    public JsonObject Add(string name, JsonObject item)
    {
        item["id"] ??= NextId(name);
        List(name).Add(item);
        return item;
    }

    public static JsonNode Copy(JsonNode node) => node?.DeepClone();
    public static JsonObject Pick(JsonObject o, params string[] names)
    {
        var r = new JsonObject();
        foreach (var n in names) if (o[n] != null) r[n] = o[n].DeepClone();
        return r;
    }

    // ---- users and tokens ----
    public JsonObject UserByName(string userName) =>
        All("users").FirstOrDefault(u => string.Equals((string)u["eMail"], userName?.Trim(), StringComparison.OrdinalIgnoreCase));

    public JsonObject IssueToken(JsonObject user, bool withRefresh)
    {
        var now = DateTimeOffset.UtcNow;
        var payload = new JsonObject
        {
            ["sub"] = (int)user["id"],
            ["fullname"] = (string)user["fullName"],
            ["iat"] = now.ToUnixTimeSeconds(),
            ["exp"] = now.AddSeconds(TokenLifetimeSeconds).ToUnixTimeSeconds(),
        };
        var unsigned = B64("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + B64(payload.ToJsonString());
        var token = new JsonObject
        {
            ["accessToken"] = unsigned + "." + B64(HMACSHA256.HashData(_key, Encoding.ASCII.GetBytes(unsigned))),
            ["tokenType"] = "bearer",
            ["expiresIn"] = TokenLifetimeSeconds,
        };
        if (withRefresh)
        {
            var refresh = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
            _refreshTokens[refresh] = ((int)user["id"], DateTime.UtcNow.AddDays(14));
            token["refreshToken"] = refresh;
        }
        return token;
    }

    /// <summary>The user whose refresh token this is (used once), or null.</summary>
    public JsonObject UseRefreshToken(string refresh)
    {
        if (refresh == null || !_refreshTokens.Remove(refresh, out var entry) || entry.Expiry < DateTime.UtcNow) return null;
        return FindOrNull("users", entry.UserId);
    }

    /// <summary>The user of a valid, unexpired bearer token; else 401.</summary>
    public JsonObject Authenticate(string header)
    {
        const string prefix = "Bearer ";
        var parts = header.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? header[prefix.Length..].Trim().Split('.') : [];
        if (parts.Length != 3) throw new Fail(401, "");
        var expected = B64(HMACSHA256.HashData(_key, Encoding.ASCII.GetBytes(parts[0] + "." + parts[1])));
        if (!CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(expected), Encoding.ASCII.GetBytes(parts[2]))) throw new Fail(401, "");
        var payload = JsonNode.Parse(Encoding.UTF8.GetString(FromB64(parts[1])))!;
        if ((long)payload["exp"] <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()) throw new Fail(401, "");
        lock (this) return FindOrNull("users", (int)payload["sub"]) ?? throw new Fail(401, "");
    }

    static string B64(string s) => B64(Encoding.UTF8.GetBytes(s));
    static string B64(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    static byte[] FromB64(string s) => Convert.FromBase64String(s.Replace('-', '+').Replace('_', '/').PadRight(s.Length + (4 - s.Length % 4) % 4, '='));

    // ---- customers, permissions and vessels as a user sees them ----
    public IEnumerable<int> CustomerAndChildren(int customerId) =>
        new[] { customerId }.Concat(All("customers").Where(c => (int?)c["parentId"] == customerId).SelectMany(c => CustomerAndChildren((int)c["id"])));

    /// <summary>The permission names the user holds on a customer: the admin all, others what the
    /// seed grants on the customer or on a parent of it.</summary>
    public HashSet<string> PermissionsOn(JsonObject user, int customerId)
    {
        if ((bool?)user["flags"]?["IsAdmin"] == true) return new(AllPermissionNames);
        return Grant(user, customerId)?["permissions"]!.AsArray().Select(p => (string)p).ToHashSet() ?? [];
    }

    /// <summary>The user's grant on a customer, or else on the nearest parent of it that has one.</summary>
    public JsonNode Grant(JsonObject user, int customerId)
    {
        for (int? id = customerId; id != null; id = (int?)FindOrNull("customers", id.Value)?["parentId"])
        {
            var granted = user["customerPermissions"]?.AsArray().FirstOrDefault(p => (int?)p["customerId"] == id);
            if (granted != null) return granted;
        }
        return null;
    }

    public static readonly string[] AllPermissionNames =
    [
        "CanAccess", "CanViewFinanceInfo", "CanEditOpArea", "CanEditPAYS", "CanEditSSA", "CanApproveSSA", "CanOrderProducts",
        "CanOrderAdp", "CanOrderEnp", "CanOrderProductsByRoute", "CanUpdateNavBoxManually",
    ];

    /// <summary>The permissions on one vessel: the seed's vessel-level grant if any, else the
    /// customer's; those that need a feature only where the vessel has it.</summary>
    public HashSet<string> PermissionsOnVessel(JsonObject user, JsonObject vessel)
    {
        var granted = PermissionsOn(user, (int)vessel["customerId"]);
        var own = user["customerPermissions"]?.AsArray().SelectMany(p => p["vesselPermissions"]?.AsArray() ?? [])
            .FirstOrDefault(p => (int?)p["vesselId"] == (int)vessel["id"]);
        if (own != null && (bool?)user["flags"]?["IsAdmin"] != true) granted = own["permissions"]!.AsArray().Select(p => (string)p).ToHashSet();
        var features = vessel["features"]?.AsArray().Select(f => (string)f).ToHashSet() ?? [];
        if (!features.Contains("PAYS")) granted.Remove("CanEditPAYS");
        if (!features.Contains("OpArea")) granted.Remove("CanEditOpArea");
        if (!features.Contains("NavBox")) granted.Remove("CanUpdateNavBoxManually");
        return granted;
    }

    public IEnumerable<JsonObject> VisibleVessels(JsonObject user) =>
        All("vessels").Where(v => PermissionsOnVessel(user, v).Contains("CanAccess"));

    /// <summary>A vessel the caller may see: 404 when unknown, 403 when not the user's.</summary>
    public JsonObject Vessel(Call call, int vesselId)
    {
        var vessel = Find("vessels", vesselId);
        if (!PermissionsOnVessel(call.User, vessel).Contains("CanAccess")) throw Fail.Forbidden("You have no access to this vessel.");
        return vessel;
    }

    public void Require(Call call, JsonObject vessel, string permission)
    {
        if (!PermissionsOnVessel(call.User, vessel).Contains(permission)) throw Fail.Forbidden($"Permission {permission} is required.");
    }

    public void RequireAdmin(Call call)
    {
        if (!call.IsAdmin) throw Fail.Forbidden("Only an administrator may do this.");
    }
}
