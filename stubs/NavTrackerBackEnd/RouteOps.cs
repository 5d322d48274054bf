// Stand-in for the NavTracker back end: routes and passage plans. Lists, full routes with waypoints,
// activation, import of route files (a .zip or one file: Telrovel Route Format JSON, RTZ or CSV),
// update from the program's own route file, export in each format, delete.
using System.Globalization;
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace NavTrackerBackEnd;

static class RouteOps
{
    static readonly string[] Formats = ["TRF", "RTZ", "CSV"];

    public static void Map(WebApplication app)
    {
        app.Op("GetAllRoutesByVessel", c =>
        {
            var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            return c.Db.All("routes").Where(r => (int)r["vesselId"] == vesselId).Select(Meta).ToList();
        });
        app.Op("GetRouteFullInfo", c => Full(Route(c, c.Int("routeId"))));
        app.Op("GetSpecificRouteByVessel", c =>
        {
            var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            var route = c.Db.All("routes").FirstOrDefault(r => (int)r["vesselId"] == vesselId && Is(r, c.Str("routeType")));
            return route == null ? null : Full(route);
        });
        app.Op("UpdateRouteState", c =>
        {
            var vessel = c.Db.Vessel(c, c.Int("vesselId"));
            var route = Route(c, Math.Abs(c.Int("routeId")));
            if ((int)route["vesselId"] != (int)vessel["id"]) throw Fail.Bad("The route belongs to another vessel.");
            SetFlags(c, c.Db.All("routes").Where(r => (int)r["vesselId"] == (int)vessel["id"]), route);
            return null;
        }, body: true);
        app.Op("GetAvailableRouteExportFormats", c => Formats.Select(f => new JsonObject { ["format"] = f, ["name"] = f switch { "RTZ" => "RTZ route exchange", "CSV" => "CSV waypoint list", _ => "Telrovel Route Format" }, ["extension"] = Extension(f) }).ToList());
        app.Op("GetRouteData", c =>
        {
            var route = Route(c, c.Int("routeId"));
            var format = c.Str("format");
            if (format == "original" && route["original"] is { } original)
                return new FileReply(Convert.FromBase64String((string)original["data"]), FileName: (string)original["fileName"]);
            if (format == "original") format = "TRF";
            format = Formats.FirstOrDefault(f => f.Equals(format, StringComparison.OrdinalIgnoreCase)) ?? throw Fail.Bad($"Unknown route format {format}.");
            return new FileReply(Write(route, format), FileName: (string)route["name"] + Extension(format));
        });
        app.Op("ImportRoutes", c =>
        {
            var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            var data = Convert.FromBase64String((string)c.Body?["fileBytes"] ?? throw Fail.Bad("The route file is required."));
            var files = IsZip(data) ? Unzip(data) : [((string)c.Body["fileNameWithExtension"] ?? "route.json", data)];
            var results = new List<JsonObject>();
            foreach (var (fileName, bytes) in files)
            {
                var result = new JsonObject { ["vesselId"] = vesselId, ["format"] = FormatOf(fileName) };
                try
                {
                    foreach (var (name, waypoints) in Read(fileName, bytes))
                    {
                        var now = Store.Iso(DateTime.UtcNow);
                        var route = c.Db.Add("routes", new JsonObject
                        {
                            ["vesselId"] = vesselId, ["name"] = name, ["createdOn"] = now, ["updatedOn"] = now, ["waypoints"] = waypoints,
                            ["original"] = new JsonObject { ["fileName"] = fileName, ["data"] = Convert.ToBase64String(bytes) },
                        });
                        var r = (JsonObject)result.DeepClone();
                        (r["result"], r["routeId"], r["routeName"]) = ("Success", (int)route["id"], name);
                        results.Add(r);
                    }
                }
                catch (Exception e) when (e is FormatException or System.Xml.XmlException or System.Text.Json.JsonException or InvalidOperationException)
                {
                    (result["result"], result["routeName"], result["message"]) = ("InvalidFormat", Path.GetFileNameWithoutExtension(fileName), $"{fileName}: {e.Message}");
                    results.Add(result);
                }
            }
            return results;
        }, body: true);
        app.Op("UpdateRoute", c =>
        {
            var route = Route(c, c.Int("routeId"));
            var fileName = (string)c.Body?["fileNameWithExtension"] ?? "route.json";
            var result = new JsonObject { ["vesselId"] = (int)route["vesselId"], ["format"] = FormatOf(fileName), ["routeId"] = (int)route["id"], ["routeName"] = (string)route["name"] };
            try
            {
                var bytes = Convert.FromBase64String((string)c.Body?["fileBytes"] ?? throw Fail.Bad("The route file is required."));
                var (name, waypoints) = Read(fileName, bytes).Single();
                (route["name"], route["waypoints"], route["updatedOn"]) = (name, waypoints, Store.Iso(DateTime.UtcNow));
                route["original"] = new JsonObject { ["fileName"] = fileName, ["data"] = Convert.ToBase64String(bytes) };
                (result["result"], result["routeName"]) = ("Success", name);
            }
            catch (Exception e) when (e is FormatException or System.Xml.XmlException or System.Text.Json.JsonException or InvalidOperationException)
            {
                (result["result"], result["message"]) = ("InvalidFormat", e.Message);
            }
            return result;
        }, body: true);
        app.Op("DeleteRoute", c =>
        {
            var route = Route(c, c.Int("routeId"));
            if (c.Db.All("passagePlans").Any(p => (int?)p["routeId"] == (int)route["id"])) throw Fail.Bad("The route belongs to a passage plan.");
            c.Db.List("routes").Remove(route);
            return null;
        });

        app.Op("GetAllPassagePlansByVessel", c =>
        {
            var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            return c.Db.All("passagePlans").Where(p => (int)p["vesselId"] == vesselId).Select(PlanMeta).ToList();
        });
        app.Op("GetPassagePlanFullInfo", c =>
        {
            var plan = Plan(c, c.Int("passagePlanId"));
            var r = PlanMeta(plan);
            foreach (var n in new[] { "departurePort", "arrivalPort" }) r[n] = Store.Copy(plan[n]);
            var route = c.Db.Find("routes", (int)plan["routeId"]);
            r["passagePlanPdf"] = Convert.ToBase64String(Files.Pdf($"Passage plan {plan["name"]}",
                [$"From {plan["departurePort"]} ({plan["departureTime"]}) to {plan["arrivalPort"]} ({plan["arrivalTime"]})", $"Route {route["name"]}: {Length(route):0.0} NM"],
                route["waypoints"]!.AsArray().Select((w, i) => $"{i + 1}. {w!["name"]}  {(double)w["latitude"]:0.0000}  {(double)w["longitude"]:0.0000}").ToList()));
            return r;
        });
        app.Op("GetPassagePlanRoute", c => Full(c.Db.Find("routes", (int)Plan(c, c.Int("passagePlanId"))["routeId"])));
        app.Op("UpdatePassagePlanState", c =>
        {
            var vessel = c.Db.Vessel(c, c.Int("vesselId"));
            var plan = Plan(c, c.Int("passagePlanId"));
            if ((int)plan["vesselId"] != (int)vessel["id"]) throw Fail.Bad("The passage plan belongs to another vessel.");
            SetFlags(c, c.Db.All("passagePlans").Where(p => (int)p["vesselId"] == (int)vessel["id"]), plan);
            return null;
        }, body: true);
        app.Op("GetSpecificPassagePlanRouteInfoByVessel", c =>
        {
            var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            var plan = c.Db.All("passagePlans").FirstOrDefault(p => (int)p["vesselId"] == vesselId && Is(p, c.Str("passagePlanType")));
            return plan == null ? null : new JsonObject { ["passagePlanId"] = (int)plan["id"], ["route"] = Full(c.Db.Find("routes", (int)plan["routeId"])) };
        });
    }

    public static JsonObject Route(Call c, int routeId)
    {
        var route = c.Db.Find("routes", routeId);
        c.Db.Vessel(c, (int)route["vesselId"]);
        return route;
    }

    static JsonObject Plan(Call c, int planId)
    {
        var plan = c.Db.Find("passagePlans", planId);
        c.Db.Vessel(c, (int)plan["vesselId"]);
        return plan;
    }

    static bool Is(JsonObject o, string state) => (bool?)o["flags"]?[state] == true;

    /// <summary>Sets the state flags of the body on <paramref name="item"/>; "active" holds for one item of the vessel at a time.</summary>
    static void SetFlags(Call c, IEnumerable<JsonObject> siblings, JsonObject item)
    {
        var flags = c.Body?["flags"] as JsonObject ?? throw Fail.Bad("The state flags are required.");
        foreach (var (name, value) in flags)
        {
            if (name == "active" && (bool?)value == true)
                foreach (var other in siblings) other["flags"]?.AsObject().Remove("active");
            var own = item["flags"] as JsonObject ?? (JsonObject)(item["flags"] = new JsonObject());
            own[name] = (bool?)value ?? false;
        }
    }

    public static double Length(JsonObject route)
    {
        var w = route["waypoints"]!.AsArray();
        return w.Zip(w.Skip(1)).Sum(p => Voyage.DistanceNm((double)p.First!["latitude"], (double)p.First["longitude"], (double)p.Second!["latitude"], (double)p.Second["longitude"]));
    }

    static JsonObject Meta(JsonObject r)
    {
        var m = Store.Pick(r, "id", "name", "createdOn", "updatedOn");
        m["length"] = Math.Round(Length(r), 2);
        m["isActive"] = Is(r, "active");
        return m;
    }

    public static JsonObject Full(JsonObject r)
    {
        var m = Meta(r);
        m["waypoints"] = new JsonArray(r["waypoints"]!.AsArray().Select((w, i) =>
        {
            var wp = w!.DeepClone().AsObject();
            wp["id"] = i + 1;
            var next = r["waypoints"]!.AsArray().ElementAtOrDefault(i + 1);
            if (next != null) wp["distanceToNextWaypoint"] = Math.Round(Voyage.DistanceNm((double)w["latitude"], (double)w["longitude"], (double)next["latitude"], (double)next["longitude"]), 2);
            return (JsonNode)wp;
        }).ToArray());
        return m;
    }

    static JsonObject PlanMeta(JsonObject p)
    {
        var m = Store.Pick(p, "id", "name", "creationDate", "departureTime", "arrivalTime", "routeId");
        m["isActive"] = Is(p, "active");
        return m;
    }

    // ---- route files ----
    static string Extension(string format) => format switch { "RTZ" => ".rtz", "CSV" => ".csv", _ => ".json" };
    static string FormatOf(string fileName) => Path.GetExtension(fileName).ToLowerInvariant() switch { ".rtz" => "RTZ", ".csv" => "CSV", _ => "TRF" };
    static bool IsZip(byte[] b) => b.Length > 3 && b[0] == 'P' && b[1] == 'K';

    static List<(string, byte[])> Unzip(byte[] data)
    {
        using var zip = new ZipArchive(new MemoryStream(data));
        return zip.Entries.Where(e => e.Length > 0).Select(e =>
        {
            using var s = new MemoryStream();
            e.Open().CopyTo(s);
            return (e.Name, s.ToArray());
        }).ToList();
    }

    static JsonObject Waypoint(string name, double lat, double lon, bool greatCircle = false)
    {
        if (lat is < -90 or > 90 || lon is < -180 or > 180) throw new FormatException($"Waypoint {name} is off the globe.");
        return new JsonObject { ["name"] = name, ["latitude"] = lat, ["longitude"] = lon, ["greatCircle"] = greatCircle };
    }

    /// <summary>The routes of one route file, each with its name and waypoints.</summary>
    static List<(string Name, JsonArray Waypoints)> Read(string fileName, byte[] bytes)
    {
        var text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        var fallbackName = Path.GetFileNameWithoutExtension(fileName);
        List<(string, JsonArray)> routes;
        switch (FormatOf(fileName))
        {
            case "RTZ":
                var doc = XDocument.Parse(text);
                var ns = doc.Root!.Name.Namespace;
                routes = [((string)doc.Root.Element(ns + "routeInfo")?.Attribute("routeName") ?? fallbackName,
                    new JsonArray(doc.Descendants(ns + "waypoint").Select(w => (JsonNode)Waypoint((string)w.Attribute("name") ?? "",
                        double.Parse((string)w.Element(ns + "position")!.Attribute("lat")!, CultureInfo.InvariantCulture),
                        double.Parse((string)w.Element(ns + "position")!.Attribute("lon")!, CultureInfo.InvariantCulture),
                        (string)w.Element(ns + "leg")?.Attribute("geometryType") == "Orthodrome")).ToArray()))];
                break;
            case "CSV":
                routes = [(fallbackName, new JsonArray(text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Select(l => l.Split(l.Contains(';') ? ';' : ','))
                    .Where(f => f.Length >= 3 && double.TryParse(f[1], CultureInfo.InvariantCulture, out _))
                    .Select(f => (JsonNode)Waypoint(f[0], double.Parse(f[1], CultureInfo.InvariantCulture), double.Parse(f[2], CultureInfo.InvariantCulture))).ToArray()))];
                break;
            default:
                var json = JsonNode.Parse(text)!;
                if ((string)json["format_name"] != "Telrovel Route Format") throw new FormatException("Not a Telrovel Route Format file.");
                routes = json["routes"]!.AsArray().Select(r => ((string)r!["route_name"] ?? fallbackName, new JsonArray(r["waypoints"]!.AsArray()
                    .Select(w => (JsonNode)Waypoint((string)w!["name"] ?? "", (double)w["latitude"], (double)w["longitude"], (bool?)w["rhumbline"] == false)).ToArray()))).ToList();
                break;
        }
        if (routes.Count == 0 || routes.Any(r => r.Item2.Count < 2)) throw new FormatException("A route needs at least two waypoints.");
        return routes;
    }

    static byte[] Write(JsonObject route, string format)
    {
        var waypoints = route["waypoints"]!.AsArray().Select(w => w!.AsObject()).ToList();
        string s(double d) => d.ToString(CultureInfo.InvariantCulture);
        var text = format switch
        {
            "RTZ" => new XDocument(new XElement(XNamespace.Get("http://www.cirm.org/RTZ/1/0") + "route", new XAttribute("version", "1.0"),
                new XElement(XNamespace.Get("http://www.cirm.org/RTZ/1/0") + "routeInfo", new XAttribute("routeName", (string)route["name"])),
                new XElement(XNamespace.Get("http://www.cirm.org/RTZ/1/0") + "waypoints", waypoints.Select((w, i) =>
                    new XElement(XNamespace.Get("http://www.cirm.org/RTZ/1/0") + "waypoint", new XAttribute("id", i + 1), new XAttribute("name", (string)w["name"] ?? ""),
                        new XElement(XNamespace.Get("http://www.cirm.org/RTZ/1/0") + "position", new XAttribute("lat", s((double)w["latitude"])), new XAttribute("lon", s((double)w["longitude"])))))))).ToString(),
            "CSV" => "name;latitude;longitude\n" + string.Concat(waypoints.Select(w => $"{w["name"]};{s((double)w["latitude"])};{s((double)w["longitude"])}\n")),
            _ => new JsonObject
            {
                ["format_name"] = "Telrovel Route Format", ["format_version"] = 1.0,
                ["routes"] = new JsonArray(new JsonObject
                {
                    ["route_name"] = (string)route["name"],
                    ["waypoints"] = new JsonArray(waypoints.Select(w => (JsonNode)new JsonObject
                    {
                        ["latitude"] = (double)w["latitude"], ["longitude"] = (double)w["longitude"], ["name"] = (string)w["name"] ?? "",
                        ["rhumbline"] = (bool?)w["greatCircle"] != true,
                    }).ToArray()),
                }),
            }.ToJsonString(),
        };
        return Encoding.UTF8.GetBytes(text);
    }
}
