// Stands in for the NavBox device's data: the vessel, routes, route licensing, orders, paper
// portfolio and corrections that the device keeps for NavTracker, and its access tokens. It starts
// from seed.json (in the REST models' JSON form) and keeps what the program saves in memory; every
// change moves the last data update timestamp, as the device does.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace NavBoxStandIn;

public class NavBoxDevice
{
    /// <summary>
    /// Update result of a write that the device took: SetOpAreaResult.Set.
    /// </summary>
    private const int Set = 128;
    private const int NotSet = 0;

    private static readonly Dictionary<string, int> PaperProductTypes = new() { ["PaperChart"] = 1, ["PaperPublication"] = 2 };

    private readonly object _sync = new();
    private readonly Dictionary<string, DateTime> _accessTokens = new();
    private JsonObject _data;

    public NavBoxDevice()
    {
        Reset();
    }

    /// <summary>
    /// The NavBox token, as the NavStick's APICredentials file holds it.
    /// </summary>
    public string NavBoxToken => (string)_data["token"];

    /// <summary>
    /// The key of the SOAP services' credentials: the program encrypts them with its public half.
    /// </summary>
    public RSA SecurityKey { get; } = RSA.Create(2048);

    /// <summary>
    /// The entries that the program logged on the device, oldest first.
    /// </summary>
    public List<JsonObject> LogEntries { get; } = new();

    /// <summary>
    /// How often the program asked the device to synchronise its database.
    /// </summary>
    public int SyncRequests { get; private set; }

    /// <summary>
    /// Goes back to the data of seed.json; issued access tokens stay valid.
    /// </summary>
    public void Reset()
    {
        using var seed = typeof(NavBoxDevice).Assembly.GetManifestResourceStream("seed.json");
        var data = JsonNode.Parse(seed, documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
        lock (_sync)
        {
            _data = data;
            LogEntries.Clear();
            SyncRequests = 0;
        }
    }

    public JsonObject IssueToken(JsonObject request)
    {
        // The program reads the token file untrimmed, so a trailing newline may come with it.
        if (((string)request?["navbox_token"])?.Trim() != NavBoxToken)
        {
            return null;
        }
        int lifetime = (int)_data["tokenLifetimeSeconds"];
        var accessToken = Guid.NewGuid().ToString("N");
        lock (_sync)
        {
            _accessTokens[accessToken] = DateTime.UtcNow.AddSeconds(lifetime);
        }
        return new JsonObject { ["access_token"] = accessToken, ["expires_in"] = lifetime };
    }

    public bool IsAuthorized(string authorization)
    {
        const string scheme = "Bearer ";
        if (authorization == null || !authorization.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        lock (_sync)
        {
            return _accessTokens.TryGetValue(authorization.Substring(scheme.Length).Trim(), out var expiry) && DateTime.UtcNow < expiry;
        }
    }

    /// <summary>
    /// A copy of one part of the data, for example "vessel" or "routes".
    /// </summary>
    public JsonNode Get(string name)
    {
        lock (_sync)
        {
            return _data[name]?.DeepClone();
        }
    }

    public JsonObject GetMode()
    {
        lock (_sync)
        {
            return new JsonObject { ["mode"] = _data["mode"]?.DeepClone(), ["update_date"] = _data["modeUpdateDate"]?.DeepClone() };
        }
    }

    /// <summary>
    /// Sets the NavTracker mode that the device tells the program ("NavBox", "NavStick" or "Online"),
    /// as its configuration does.
    /// </summary>
    public void SetMode(string mode)
    {
        lock (_sync)
        {
            _data["mode"] = mode;
            _data["modeUpdateDate"] = DateTime.UtcNow;
        }
    }

    public JsonObject GetPaperPortfolio()
    {
        lock (_sync)
        {
            return new JsonObject { ["paper_portfolio"] = _data["paperPortfolio"].DeepClone(), ["is_paper_portfolio_draft"] = _data["isPaperPortfolioDraft"].DeepClone() };
        }
    }

    /// <summary>
    /// The paper corrections of the products in the paper portfolio (product, type and edition as it
    /// holds them); the others stay for the catalog's notices.
    /// </summary>
    public JsonArray GetPaperCorrections()
    {
        lock (_sync)
        {
            var portfolio = _data["paperPortfolio"].AsArray();
            return new JsonArray(_data["paperCorrections"].AsArray().Where(p => portfolio.Any(i => (string)i["ProductId"] == (string)p["ProductId"]
                && (int?)i["ProductType"] == (int?)p["ProductType"] && (DateTimeOffset?)i["EditionDate"] == (DateTimeOffset?)p["EditionDate"])).Select(p => p.DeepClone()).ToArray());
        }
    }

    /// <summary>
    /// The bytes of a named file of the seed's part, for example the weekly NtM "2024-18" of
    /// "weeklyNtmFiles"; null when the device has no such file.
    /// </summary>
    public byte[] GetFile(string part, string name)
    {
        lock (_sync)
        {
            var data = (string)_data[part]?[name];
            return data == null ? null : Convert.FromBase64String(data);
        }
    }

    /// <summary>
    /// The chart catalog file of that name (for example "ProductCatalog"), made from its catalogue
    /// in "productCatalogs" and the paper corrections, as the catalog server publishes it: the
    /// version, then the catalog LZMA-compressed; null when the device has no such catalog.
    /// </summary>
    public byte[] GetProductCatalog(string name)
    {
        lock (_sync)
        {
            var catalog = _data["productCatalogs"]?[name];
            return catalog == null ? null : NavTrackerBackEnd.CatalogFile.Compressed(catalog["catalogue"].AsArray(), (uint)catalog["version"],
                _data["paperCorrections"].AsArray().SelectMany(p => p["Corrections"].AsArray().Select(c => (Product: (string)p["ProductId"], Correction: c))).ToLookup(x => x.Product, x => x.Correction));
        }
    }

    public void AddLogEntry(JsonObject entry)
    {
        lock (_sync)
        {
            LogEntries.Add(entry);
            Touch();
        }
    }

    public void RequestSync()
    {
        lock (_sync)
        {
            SyncRequests++;
        }
    }

    /// <summary>
    /// Adds a route without an ID (or with an unknown one) under a new ID, else replaces it.
    /// </summary>
    public JsonObject SaveRoute(JsonObject route)
    {
        lock (_sync)
        {
            int id = StoreRoute(route);
            Touch();
            return new JsonObject { ["route_ids"] = new JsonArray(id), ["update_result"] = Set };
        }
    }

    /// <summary>
    /// Imports the routes of a Telrovel Route Format file, the JSON that the program exports.
    /// </summary>
    public JsonObject ImportRoutes(string fileName, byte[] data)
    {
        JsonArray routes;
        try
        {
            var file = JsonNode.Parse(data);
            routes = (string)file?["format_name"] == "Telrovel Route Format" ? file["routes"]?.AsArray() : null;
        }
        catch (Exception e) when (e is JsonException || e is InvalidOperationException)
        {
            routes = null;
        }
        if (routes == null)
        {
            return new JsonObject { ["error_message"] = $"{fileName} is not a route file that the NavBox can import" };
        }
        lock (_sync)
        {
            var ids = new JsonArray();
            foreach (var route in routes)
            {
                var waypoints = new JsonArray();
                foreach (var waypoint in route["waypoints"]?.AsArray() ?? new JsonArray())
                {
                    waypoints.Add(new JsonObject
                    {
                        ["Name"] = waypoint["name"]?.DeepClone(),
                        ["Latitude"] = waypoint["latitude"]?.DeepClone(),
                        ["Longitude"] = waypoint["longitude"]?.DeepClone(),
                        ["GreatCircle"] = !((bool?)waypoint["rhumbline"] ?? true),
                        ["PortDeviation"] = waypoint["port_deviation"]?.DeepClone(),
                        ["StarboardDeviation"] = waypoint["starboard_deviation"]?.DeepClone()
                    });
                }
                ids.Add(StoreRoute(new JsonObject { ["Name"] = route["route_name"]?.DeepClone(), ["Waypoints"] = waypoints }));
            }
            Touch();
            return new JsonObject { ["imported_route_ids"] = ids, ["update_result"] = Set };
        }
    }

    public int DeleteRoute(int routeId)
    {
        lock (_sync)
        {
            var routes = _data["routes"].AsArray();
            var route = routes.FirstOrDefault(r => (int?)r["ID"] == routeId);
            if (route == null)
            {
                return NotSet;
            }
            routes.Remove(route);
            var licensing = _data["routesLicensingData"].AsArray();
            licensing.Remove(licensing.FirstOrDefault(l => (int?)l["RouteId"] == routeId));
            Touch();
            return Set;
        }
    }

    public int SetRoutesLicensingData(JsonObject licensingData)
    {
        lock (_sync)
        {
            var all = _data["routesLicensingData"].AsArray();
            all.Remove(all.FirstOrDefault(l => (int?)l["RouteId"] == (int?)licensingData["RouteId"]));
            all.Add(licensingData);
            Touch();
            return Set;
        }
    }

    /// <summary>
    /// Records the order of the cells for the routes; it waits for the office's approval
    /// (no Status yet). An order for a route the device doesn't keep, or for a cell that isn't
    /// a product of its chart catalogs, is refused as an invalid request.
    /// </summary>
    public JsonObject OrderChartLicensesForRoutes(JsonObject request)
    {
        lock (_sync)
        {
            var routeIds = request["route_ids"]?.AsArray().Select(i => (int?)i).ToList() ?? new List<int?>();
            var cells = (_data["productCatalogs"]?.AsObject() ?? new JsonObject()).SelectMany(c => c.Value["catalogue"].AsArray())
                .SelectMany(g => g["types"].AsArray()).SelectMany(t => t["products"].AsArray()).Select(p => (string)p["productCode"]).ToHashSet();
            if (routeIds.Any(id => !_data["routes"].AsArray().Any(r => (int?)r["ID"] == id))
                || (request["ordering_infos"]?.AsArray() ?? new JsonArray()).Any(i => !cells.Contains((string)i["CellName"])))
            {
                return new JsonObject { ["status"] = "InvalidRequest", ["update_result"] = NotSet };
            }
            var orders = _data["orders"].AsArray();
            int orderId = orders.Select(o => (int?)o["ID"] ?? 0).DefaultIfEmpty().Max() + 1;
            var vessel = _data["vessel"];
            orders.Add(new JsonObject
            {
                ["ID"] = orderId,
                ["Date"] = DateTime.UtcNow,
                ["VesselID"] = vessel["ID"]?.DeepClone(),
                ["VesselName"] = vessel["Name"]?.DeepClone(),
                ["RouteID"] = routeIds.FirstOrDefault(),
                ["Routes"] = new JsonArray(_data["routes"].AsArray().Where(r => routeIds.Contains((int?)r["ID"])).Select(r => r.DeepClone()).ToArray()),
                ["Items"] = new JsonArray((request["ordering_infos"]?.AsArray() ?? new JsonArray()).Select(i => (JsonNode)new JsonObject
                {
                    ["Name"] = i["CellName"]?.DeepClone(),
                    ["ProductType"] = i["ProductType"]?.DeepClone(),
                    ["LicenseDuration"] = i["OrderingPeriodInMonth"]?.DeepClone()
                }).ToArray())
            });
            Touch();
            return new JsonObject { ["status"] = "SentForConfirmation", ["order_id"] = orderId, ["update_result"] = Set };
        }
    }

    /// <summary>
    /// The new area stays a draft until the office takes it.
    /// </summary>
    public JsonObject SetOperationalArea(string quadString)
    {
        lock (_sync)
        {
            _data["vessel"]["OperationalArea"] = quadString;
            _data["vessel"]["IsOperationalAreaDraft"] = true;
            Touch();
            return new JsonObject { ["is_operational_area_draft"] = true, ["update_result"] = Set };
        }
    }

    /// <summary>
    /// Replaces the items by product, removes those with Status -1; the portfolio becomes a draft
    /// until the office takes it.
    /// </summary>
    public int SavePaperPortfolio(JsonArray items)
    {
        lock (_sync)
        {
            var portfolio = _data["paperPortfolio"].AsArray();
            foreach (var item in items)
            {
                portfolio.Remove(portfolio.FirstOrDefault(p => (string)p["ProductId"] == (string)item["ProductId"] && (int?)p["ProductType"] == (int?)item["ProductType"]));
                if ((int?)item["Status"] != -1)
                {
                    portfolio.Add(item.DeepClone());
                }
            }
            _data["isPaperPortfolioDraft"] = true;
            Touch();
            return Set;
        }
    }

    public JsonArray GetPaperProductCorrectionFiles(string productId, string productType, DateTimeOffset editionDate, int nmYear, int nmNumber)
    {
        lock (_sync)
        {
            var entry = _data["paperCorrectionFiles"].AsArray().FirstOrDefault(f => IsProduct(f, productId, productType, editionDate)
                && (int?)f["NmYear"] == nmYear && (int?)f["NmNumber"] == nmNumber);
            return (JsonArray)entry?["Files"]?.DeepClone() ?? new JsonArray();
        }
    }

    public int SetPaperCorrectionState(string productId, string productType, DateTimeOffset editionDate, int nmYear, int nmNumber, bool isApplied)
    {
        lock (_sync)
        {
            var correction = _data["paperCorrections"].AsArray()
                .Where(p => IsProduct(p, productId, productType, editionDate))
                .SelectMany(p => p["Corrections"].AsArray())
                // A publication's correction goes by its week, a chart's by its notice number.
                .FirstOrDefault(c => (int?)c["Year"] == nmYear && (int?)c[productType == "PaperPublication" ? "PublicationWeekNumber" : "NmNumber"] == nmNumber);
            if (correction == null)
            {
                return NotSet;
            }
            correction["DateApplied"] = isApplied ? JsonValue.Create(DateTime.UtcNow) : null;
            Touch();
            return Set;
        }
    }

    private static bool IsProduct(JsonNode item, string productId, string productType, DateTimeOffset editionDate)
    {
        return (string)item["ProductId"] == productId
            && PaperProductTypes.TryGetValue(productType ?? "", out var type) && (int?)item["ProductType"] == type
            && item["EditionDate"] != null && DateTimeOffset.Parse((string)item["EditionDate"]) == editionDate;
    }

    private int StoreRoute(JsonObject route)
    {
        var routes = _data["routes"].AsArray();
        var now = DateTime.UtcNow;
        var old = routes.FirstOrDefault(r => (int?)r["ID"] == (int?)route["ID"] && route["ID"] != null);
        if (old != null)
        {
            route["CreatedOn"] = old["CreatedOn"]?.DeepClone();
            routes.Remove(old);
        }
        else
        {
            route["ID"] = routes.Select(r => (int?)r["ID"] ?? 0).DefaultIfEmpty().Max() + 1;
            route["CreatedOn"] = now;
        }
        route["UpdatedOn"] = now;
        routes.Add(route);
        return (int)route["ID"];
    }

    /// <summary>
    /// Moves the last data update timestamp (the caller holds the lock).
    /// </summary>
    private void Touch()
    {
        _data["lastDataUpdate"] = DateTime.UtcNow;
    }
}
