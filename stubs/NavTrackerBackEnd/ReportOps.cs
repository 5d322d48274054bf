// Stand-in for the NavTracker back end: vessel and fleet reports. Each is computed from the seed and
// the saved data (tracks, speed ranges, invoices, NavBox syncs, noon reports); files come as small
// PDF or xlsx documents.
using System.Globalization;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class ReportOps
{
    static readonly string[] NoonNames = ["Latitude", "Longitude", "Heading", "MinSpeed", "MaxSpeed", "AverageSpeed", "Distance", "HoursInOpenSeaPassage"];

    public static void Map(WebApplication app)
    {
        app.Op("GetAvailableAdditionalReportsMetaInfosByVessel", c =>
            (c.Db.Vessel(c, c.Int("vesselId"))["additionalReports"]?.AsArray() ?? []).Select(r => Store.Pick(r!.AsObject(), "id", "name")).ToList());
        app.Op("GetAdditionalReport", c =>
        {
            var id = c.Int("reportId");
            var report = c.Db.Vessel(c, c.Int("vesselId"))["additionalReports"]?.AsArray().FirstOrDefault(r => (int)r!["id"] == id) ?? throw Fail.NotFound($"report {id}");
            return new FileReply(System.Text.Encoding.UTF8.GetBytes((string)report["content"]), "text/plain", (string)report["fileName"]);
        });
        app.Op("GetVesselInvoices", c => Invoices(c, Finance(c)).Select(i => Store.Pick(i, "id", "invoiceDate", "periodStart", "periodEnd")).ToList());
        app.Op("GetInvoiceReport", c =>
        {
            var v = Finance(c);
            var id = c.Int("invoiceId");
            var i = Invoices(c, v).FirstOrDefault(i => (int)i["id"] == id) ?? throw Fail.NotFound($"invoice {id}");
            return new FileReply(Files.Pdf($"Invoice {id}", [$"Vessel {v["name"]} (IMO {v["imo"]})", $"Invoice date {i["invoiceDate"]}",
                $"Period {i["periodStart"]} - {i["periodEnd"]}", $"Amount {(double)i["amount"]:0.00} {i["currency"]}"]), "application/pdf");
        });
        app.Op("GetVesselCosts", c => Invoices(c, Finance(c)).GroupBy(i => (Year: Month(i).Year, Currency: (string)i["currency"])).OrderBy(g => g.Key.Year).Select(y => new JsonObject
        {
            ["year"] = y.Key.Year, ["currency"] = y.Key.Currency, ["amount"] = y.Sum(i => (double)i["amount"]),
            ["months"] = new JsonArray(y.GroupBy(i => Month(i).Month).OrderBy(m => m.Key).Select(m => (JsonNode)new JsonObject
                { ["month"] = m.Key, ["currency"] = y.Key.Currency, ["amount"] = m.Sum(i => (double)i["amount"]) }).ToArray()),
        }).ToList());
        app.Op("GetVesselEcdises", c => Store.Copy(c.Db.Vessel(c, c.Int("vesselId"))["ecdises"]) ?? new JsonArray());
        app.Op("GetVesselAdpKeys", c => Store.Copy(c.Db.Vessel(c, c.Int("vesselId"))["adpKeys"]) ?? throw Fail.NotFound("ADP keys"));

        app.Op("GetVesselNavSyncNavBoxInfo", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            var from = c.DateOr("from", to.AddDays(-30));
            var syncs = NavSyncs(c.Db, v).Where(s => Store.ParseDate((string)s["timeStamp"]) is var t && t >= from && t <= to).ToList();
            var box = v["navBox"]?.DeepClone().AsObject();
            if (box != null)
            {
                box["lastStatusReceivedDate"] = Store.Iso(DateTime.UtcNow.AddMinutes(-5));
                if (FleetOps.HasFeature(v, "AisData")) box["lastAisReceivedDate"] = Store.Iso(DateTime.UtcNow.AddMinutes(-1));
            }
            return new JsonObject
            {
                ["navBoxInfo"] = box,
                ["navSyncInfo"] = new JsonObject { ["dataUpdateMaxSize"] = (int?)v["dataUpdateMaxSize"], ["navSyncs"] = new JsonArray(syncs.Select(s => (JsonNode)s).ToArray()) },
            };
        });
        app.Op("GetVesselNavBoxNavSyncReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var url = (string)c.Body ?? throw Fail.Bad("The report address is required.");
            var sync = NavSyncs(c.Db, v).FirstOrDefault(s => (string)s["reportUrl"] == url) ?? throw Fail.NotFound("NavSync report");
            return new FileReply(Files.Pdf($"NavSync report {v["name"]}", [$"Time {sync["timeStamp"]}", $"Success {sync["success"]}", $"Size {sync["fileSize"]} kB"]), "application/pdf");
        }, body: true);
        app.Op("UpdateDataOnVesselNavBox", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            if (!FleetOps.HasFeature(v, "NavBox") || v["navBox"] == null) return new JsonObject { ["status"] = "NoNavBoxesFound" };
            c.Db.Require(c, v, "CanUpdateNavBoxManually");
            var last = NavSyncs(c.Db, v).Where(s => (bool?)s["success"] == true).Select(s => Store.ParseDate((string)s["timeStamp"])).DefaultIfEmpty().Max();
            if (DateTime.UtcNow - last < TimeSpan.FromHours(1)) return new JsonObject { ["status"] = "NoChangesFound" };
            var syncs = v["navSyncs"] as JsonArray ?? (JsonArray)(v["navSyncs"] = new JsonArray());
            syncs.Add(new JsonObject { ["at"] = Store.Iso(DateTime.UtcNow), ["success"] = true, ["fileSize"] = Math.Min(900, (int?)v["dataUpdateMaxSize"] / 1024 ?? 900) });
            return new JsonObject { ["status"] = "Succeeded" };
        });
        app.Op("UpdateVesselDataUpdateMaxSize", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var size = (int?)c.Body;
            if (size is < 0) throw Fail.Bad("The size can not be negative.");
            v["dataUpdateMaxSize"] = size;
            return null;
        }, body: true);
        app.Op("GetVesselSubscriptionCertificate", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return new FileReply(Files.Pdf("Subscription certificate", new[] { $"Vessel {v["name"]} (IMO {v["imo"]})", $"Since {v["startDate"]}" }
                .Concat((v["subscriptions"]?.AsArray() ?? []).Select(s => "Subscription: " + (string)s)).ToList()), "application/pdf");
        });
        app.Op("GetVesselPositionReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            var format = c.Q("coordinatesFormat") ?? "Dms";
            var rows = FleetOps.Track(c.Db, v, c.DateOr("from", to.AddDays(-1)), to).Select(p => new object[]
                { (string)p!["timeStamp"], Coordinate((double)p["latitude"], true, format), Coordinate((double)p["longitude"], false, format), (double)p["speed"], (double)p["course"] });
            return new FileReply(Files.Xlsx("Positions", new[] { new object[] { "Time (UTC)", "Latitude", "Longitude", "Speed (kn)", "Course" } }.Concat(rows)),
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", $"{v["name"]} positions.xlsx");
        });

        app.Op("GetHistoricSpeedDistributionReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            var from = c.DateOr("from", to.AddDays(-7));
            var ranges = Ranges(v);
            var containers = new JsonArray();
            // One container per calendar month, as the report window labels its rows.
            for (var month = from; month < to; month = month.Date.AddDays(1 - month.Day).AddMonths(1))
            {
                var next = month.Date.AddDays(1 - month.Day).AddMonths(1);
                var end = next < to ? next : to;
                containers.Add(new JsonObject { ["statisticsPeriodStart"] = Store.Iso(month), ["statisticsPeriodEnd"] = Store.Iso(end), ["rangesStatictics"] = Statistics(FleetOps.Track(c.Db, v, month, end), ranges) });
            }
            var table = containers.Select(k => new object[] { (string)k!["statisticsPeriodStart"] }.Concat(k["rangesStatictics"]!.AsArray().Select(s => (object)(double)s!["distanceNm"])));
            return new JsonObject
            {
                ["speedRangeItems"] = Items(v), ["speedRangeStatisticsContainers"] = containers,
                ["reportData"] = Convert.ToBase64String(Files.Xlsx("Speed distribution", new[] { new object[] { "Month" }.Concat(ranges.Select(r => (object)$"from {r} kn")) }.Concat(table))),
            };
        });
        app.Op("GetAdditionalNoonReportInfo", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return new JsonObject
            {
                ["additionalFields"] = Store.Copy(c.Db.Data["noonReportFields"]) ?? new JsonArray(),
                ["busyDates"] = new JsonArray((v["noonReports"]?.AsArray() ?? []).Select(r => (JsonNode)(string)r!["date"]).ToArray()),
            };
        });
        app.Op("SendNoonReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var date = Store.ParseDate((string)c.Body?["date"] ?? throw Fail.Bad("The report date is required.")).Date;
            var reports = v["noonReports"] as JsonArray ?? (JsonArray)(v["noonReports"] = new JsonArray());
            if (date > DateTime.UtcNow) throw Fail.Bad("A noon report can not be sent for a future day.");
            // Only the fields given a value are kept: the program sends an empty field as null.
            var info = new JsonObject((c.Body["additionalInfo"] as JsonObject ?? []).Where(p => p.Value != null).Select(p => KeyValuePair.Create(p.Key, p.Value!.DeepClone())));
            foreach (var field in c.Db.All("noonReportFields"))
            {
                var value = info[((int)field["id"]).ToString(CultureInfo.InvariantCulture)];
                if (value == null && (bool?)field["isMandatory"] == true) throw Fail.Bad($"{field["name"]} is required.");
                if (value != null && (string)field["typeName"] == "double" && ((double)value < ((double?)field["minValue"] ?? double.MinValue) || (double)value > ((double?)field["maxValue"] ?? double.MaxValue)))
                    throw Fail.Bad($"{field["name"]} is out of range.");
            }
            // A report sent again for a day (the program asks first) replaces that day's report.
            reports.Remove(reports.FirstOrDefault(r => (string)r!["date"] == Store.Iso(date)));
            reports.Add(new JsonObject { ["date"] = Store.Iso(date), ["reportInfo"] = Store.Copy(c.Body["reportInfo"]) ?? new JsonObject(), ["additionalInfo"] = info });
            return null;
        }, body: true);
        app.Op("GetVesselNoonReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            var days = new List<JsonNode>();
            for (var day = c.DateOr("from", to.AddDays(-7)).Date; day <= to; day = day.AddDays(1)) days.Add(Noon(c.Db, v, day));
            var table = days.Select(d => new object[] { (string)d["date"] }.Concat(NoonNames.Select(n => (object)(double?)d["reportInfo"]![n])));
            return new JsonObject
            {
                ["speedRangeItems"] = Items(v), ["reportItems"] = new JsonArray(days.ToArray()), ["additionalFields"] = Store.Copy(c.Db.Data["noonReportFields"]) ?? new JsonArray(),
                ["reportData"] = Convert.ToBase64String(Files.Xlsx("Noon reports", new[] { new object[] { "Date" }.Concat(NoonNames) }.Concat(table))),
            };
        });

        // ---- fleet reports: a tree of customers and vessels, and the same as an xlsx table ----
        app.Op("GetFleetUpdateStatusReport", c => Fleet(c, v =>
        {
            var last = NavSyncs(c.Db, v).LastOrDefault(s => (bool?)s["success"] == true);
            return new JsonObject { ["appliedTime"] = (string)last?["timeStamp"], ["databaseVersion"] = v["navBox"] == null ? null : $"{v["navBox"]["database"]} {Store.ParseDate((string)last?["timeStamp"] ?? "2020-01-01"):yyyy-MM-dd}" };
        }));
        app.Op("GetFleetSubscriptionsAndProductsReport", c => Fleet(c, v => new JsonObject { ["subscriptionsAndProductsList"] = new JsonArray(Products(c.Db, v).Select(p => (JsonNode)p).ToArray()) }));
        app.Op("GetFleetAdpAenpReport", c => Fleet(c, v => Store.Copy(v["adpKeys"])?.AsObject() ?? new JsonObject()));
        app.Op("GetFleetCostReport", c => Fleet(c, v => new JsonObject
        {
            ["costs"] = new JsonArray(c.Db.PermissionsOnVessel(c.User, v).Contains("CanViewFinanceInfo") ? Invoices(c, v).GroupBy(i => Month(i)).OrderBy(g => g.Key).Select(m => (JsonNode)new JsonObject
            {
                ["month"] = Store.Iso(m.Key),
                ["currencyAmounts"] = new JsonObject(m.GroupBy(i => (string)i["currency"]).Select(g => KeyValuePair.Create(g.Key, (JsonNode)new JsonObject { ["Services"] = g.Sum(i => (double)i["amount"]) }))),
            }).ToArray() : []),
        }, costs: true));
        app.Op("GetFleetHistoricSpeedDistributionReport", c =>
        {
            var to = c.DateOr("to", DateTime.UtcNow);
            var from = c.DateOr("from", to.AddDays(-7));
            return Fleet(c, v =>
            {
                var track = FleetOps.Track(c.Db, v, from, to);
                var last = track.Last()!;
                return new JsonObject
                {
                    ["lastUpdateTime"] = (string)last["timeStamp"], ["speedRangeItems"] = Items(v), ["rangesStatictics"] = Statistics(track, Ranges(v)),
                    ["lastCog"] = (double)last["course"], ["lastSog"] = (double)last["speed"], ["averageSpeed"] = Math.Round(track.Average(p => (double)p!["speed"]), 2),
                };
            });
        });
        app.Op("GetFleetNoonReport", c =>
        {
            var day = c.DateOr("reportDate", DateTime.UtcNow).Date;
            return Fleet(c, v => new JsonObject { ["speedRangeItems"] = Items(v), ["noonReport"] = Noon(c.Db, v, day) });
        });
        app.Op("GetFleetStatusReport", c =>
        {
            var id = c.Int("customerId");
            var customers = c.Db.CustomerAndChildren(id).ToHashSet();
            var rows = c.Db.VisibleVessels(c.User).Where(v => id == RootCustomerId || customers.Contains((int)v["customerId"])).Select(v =>
            {
                var p = FleetOps.Track(c.Db, v, DateTime.UtcNow.AddHours(-1), DateTime.UtcNow).Last()!;
                return new object[] { (string)v["name"], (int)v["imo"], (string)c.Db.Find("customers", (int)v["customerId"])["name"], (string)v["status"], (string)p["timeStamp"], (double)p["latitude"], (double)p["longitude"], (double)p["speed"], (double)p["course"] };
            });
            return new FileReply(Files.Xlsx("Fleet status", new[] { new object[] { "Vessel", "IMO", "Customer", "Status", "Last position (UTC)", "Latitude", "Longitude", "Speed (kn)", "Course" } }.Concat(rows)),
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "Fleet status.xlsx");
        });
    }

    static JsonObject Finance(Call c)
    {
        var v = c.Db.Vessel(c, c.Int("vesselId"));
        if (!c.Db.PermissionsOnVessel(c.User, v).Contains("CanViewFinanceInfo")) throw Fail.Forbidden("You may not see the finances of this vessel.");
        return v;
    }

    static IEnumerable<JsonObject> Invoices(Call c, JsonObject v) => (v["invoices"]?.AsArray() ?? []).Select(i => i!.AsObject());
    static DateTime Month(JsonObject invoice) { var d = Store.ParseDate((string)invoice["periodStart"]); return new DateTime(d.Year, d.Month, 1, 0, 0, 0, DateTimeKind.Utc); }

    /// <summary>The NavBox syncs of the seed (hours before the start) and those done since, each with its report address.</summary>
    static List<JsonObject> NavSyncs(Store db, JsonObject v) => (v["navSyncs"]?.AsArray() ?? []).Select((s, i) =>
    {
        var t = s!["at"] is { } at ? Store.ParseDate((string)at) : db.Started.AddHours(-(double)s["hoursAgo"]);
        return new JsonObject { ["timeStamp"] = Store.Iso(t), ["success"] = (bool)s["success"], ["fileSize"] = (int)s["fileSize"], ["reportUrl"] = $"navsync/{v["id"]}/{i + 1}" };
    }).OrderBy(s => (string)s["timeStamp"]).ToList();

    static JsonArray Items(JsonObject v) => Store.Copy(v["speedRange"]?["speedRangeItems"])?.AsArray() ?? [];
    static List<double> Ranges(JsonObject v) => Items(v).Select(i => (double)i!["rangeStart"]).DefaultIfEmpty(0).ToList();

    /// <summary>Distance and share of time in each speed range over the track's legs.</summary>
    static JsonArray Statistics(JsonArray track, List<double> ranges)
    {
        var time = new double[ranges.Count];
        var distance = new double[ranges.Count];
        foreach (var (a, b) in track.Zip(track.Skip(1)))
        {
            var hours = (Store.ParseDate((string)b!["timeStamp"]) - Store.ParseDate((string)a!["timeStamp"])).TotalHours;
            var i = Math.Max(0, ranges.FindLastIndex(r => r <= (double)a["speed"]));
            time[i] += hours;
            distance[i] += Voyage.DistanceNm((double)a["latitude"], (double)a["longitude"], (double)b["latitude"], (double)b["longitude"]);
        }
        var total = time.Sum();
        return new JsonArray(ranges.Select((_, i) => (JsonNode)new JsonObject { ["distanceNm"] = Math.Round(distance[i], 2), ["timePercentage"] = total > 0 ? Math.Round(100 * time[i] / total, 2) : 0 }).ToArray());
    }

    /// <summary>The noon report of one day: measured from the track of the 24 hours to noon, with what the vessel sent for that day.</summary>
    static JsonObject Noon(Store db, JsonObject v, DateTime day)
    {
        var noon = day.Date.AddHours(12);
        var track = FleetOps.Track(db, v, noon.AddDays(-1), noon);
        var at = track.Last()!;
        var speeds = track.Select(p => (double)p!["speed"]).ToList();
        var info = new JsonObject
        {
            ["Latitude"] = (double)at["latitude"], ["Longitude"] = (double)at["longitude"], ["Heading"] = (double)at["course"],
            ["MinSpeed"] = speeds.Min(), ["MaxSpeed"] = speeds.Max(), ["AverageSpeed"] = Math.Round(speeds.Average(), 2),
            ["Distance"] = Math.Round(track.Zip(track.Skip(1)).Sum(p => Voyage.DistanceNm((double)p.First!["latitude"], (double)p.First["longitude"], (double)p.Second!["latitude"], (double)p.Second["longitude"])), 2),
            ["HoursInOpenSeaPassage"] = Math.Round(track.Zip(track.Skip(1)).Where(p => (double)p.First!["speed"] >= 5).Sum(p => (Store.ParseDate((string)p.Second!["timeStamp"]) - Store.ParseDate((string)p.First["timeStamp"])).TotalHours), 2),
        };
        var sent = v["noonReports"]?.AsArray().FirstOrDefault(r => (string)r!["date"] == Store.Iso(day.Date));
        foreach (var (name, value) in sent?["reportInfo"]?.AsObject() ?? []) if (!NoonNames.Contains(name)) info[name] = value?.DeepClone();
        return new JsonObject { ["date"] = Store.Iso(noon), ["reportInfo"] = info, ["additionalInfo"] = Store.Copy(sent?["additionalInfo"]) ?? new JsonObject() };
    }

    static IEnumerable<string> Products(Store db, JsonObject v)
    {
        var subscriptions = v["subscriptions"]?.AsArray().Select(s => (string)s).ToList() ?? [];
        if (subscriptions.Any(s => s.StartsWith("EncDatabase-") && s != "EncDatabase-NoENC")) yield return "IsHasEnc";
        if (FleetOps.HasFeature(v, "PAYS")) yield return "IsHasPays";
        if (v["adpKeys"] != null) yield return "IsHasAdp";
        if (FleetOps.HasFeature(v, "NavBox")) { yield return "IsHasNavBox"; yield return (bool?)v["navBox"]?["isHardware"] == true ? "IsHasNavboxHW" : "IsHasNavboxSW"; }
        if ((bool?)v["weatherSubscription"]?["isActive"] == true || subscriptions.Contains("WeatherOnNavBox")) yield return "IsHasWeather";
        if (db.All("routes").Any(r => (int)r["vesselId"] == (int)v["id"])) yield return "IsHasRouting";
        if (subscriptions.Contains("PassagePlanning")) yield return "IsHasPassagePlanning";
        if (FleetOps.HasFeature(v, "PaperCharts")) yield return "IsHasPaperProduct";
        if (v["imo"] != null) yield return "IsHasImo";
    }

    /// <summary>The customer id of the fleet tree's root, "My Fleet": its reports cover the user's whole fleet.</summary>
    const int RootCustomerId = 0;

    /// <summary>A fleet report: the customer tree from <c>customerId</c> down (from the customers
    /// without a parent for the root), each vessel node with
    /// the fields <paramref name="vesselNode"/> gives, and the vessel rows as an xlsx.</summary>
    static JsonObject Fleet(Call c, Func<JsonObject, JsonObject> vesselNode, bool costs = false)
    {
        var vessels = c.Db.VisibleVessels(c.User).ToList();
        var rows = new List<object[]>();
        JsonObject Customer(JsonObject k)
        {
            var sub = c.Db.All("customers").Where(x => ((int?)x["parentId"] ?? RootCustomerId) == (int)k["id"]).Select(Customer).Where(n => n != null).ToList();
            foreach (var v in vessels.Where(v => (int)v["customerId"] == (int)k["id"]))
            {
                var node = vesselNode(v);
                (node["type"], node["name"], node["subNodes"]) = (2, (string)v["name"], new JsonArray());
                rows.Add(new object[] { (string)k["name"], (string)v["name"] }.Concat(node.Where(p => p.Key is not ("type" or "name" or "subNodes")).Select(p => (object)p.Value?.ToJsonString())).ToArray());
                sub.Add(node);
            }
            if (sub.Count == 0) return null;
            var customer = new JsonObject { ["type"] = 1, ["name"] = (string)k["name"], ["subNodes"] = new JsonArray(sub.ToArray()) };
            if (costs)
            {
                customer["costs"] = new JsonArray(sub.SelectMany(n => n["costs"]!.AsArray()).GroupBy(m => (string)m!["month"]).OrderBy(g => g.Key).Select(g => (JsonNode)new JsonObject
                {
                    ["month"] = g.Key,
                    ["currencyAmounts"] = new JsonObject(g.SelectMany(m => m!["currencyAmounts"]!.AsObject()).GroupBy(p => p.Key).Select(p => KeyValuePair.Create(p.Key,
                        (JsonNode)new JsonObject(p.SelectMany(x => x.Value!.AsObject()).GroupBy(x => x.Key).Select(x => KeyValuePair.Create(x.Key, (JsonNode)x.Sum(y => (double)y.Value))))))),
                }).ToArray());
            }
            return customer;
        }
        var id = c.Int("customerId");
        var root = Customer(id == RootCustomerId ? new JsonObject { ["id"] = RootCustomerId, ["name"] = "My Fleet" } : c.Db.Find("customers", id));
        return new JsonObject
        {
            ["nodes"] = root == null ? new JsonArray() : new JsonArray(root),
            ["reportData"] = Convert.ToBase64String(Files.Xlsx("Report", new[] { new object[] { "Customer", "Vessel" } }.Concat(rows))),
        };
    }

    static string Coordinate(double value, bool latitude, string format)
    {
        var hemisphere = latitude ? (value >= 0 ? "N" : "S") : (value >= 0 ? "E" : "W");
        var a = Math.Abs(value);
        var degrees = Math.Floor(a);
        var minutes = (a - degrees) * 60;
        return format switch
        {
            "Decimal" => value.ToString("0.00000", CultureInfo.InvariantCulture),
            "ExtendedDms" => $"{degrees}° {Math.Floor(minutes):00}' {(minutes - Math.Floor(minutes)) * 60:00.00}\" {hemisphere}".Replace(',', '.'),
            _ => $"{degrees}° {minutes.ToString("00.000", CultureInfo.InvariantCulture)}' {hemisphere}",
        };
    }
}
