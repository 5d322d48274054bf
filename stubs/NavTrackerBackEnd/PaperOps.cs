// Stand-in for the NavTracker back end: paper charts and publications. The vessels' paper portfolios
// (as edited and with their correction state), the Notices to Mariners corrections of the seed, their
// page files as PDF, applying corrections, and the paper reports.
using System.Globalization;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class PaperOps
{
    static readonly string[] BaseFields = ["productId", "productType", "paperProductTypeId", "editionDate", "initialCorrectionWeek", "initialCorrectionYear"];

    public static void Map(WebApplication app)
    {
        app.Op("GetVesselEditedPaperPortfolio", c => Items(c.Db.Vessel(c, c.Int("vesselId")))
            .Select(i => Store.Pick(i, [.. BaseFields, "shippedOn", "onBoardTime", "status", "isCancelled"])).ToList());
        app.Op("SetVesselPaperPortfolio", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            if (!FleetOps.HasFeature(v, "PaperCharts")) throw Fail.Bad("The vessel has no paper charts service.");
            var items = (c.Body as JsonArray ?? throw Fail.Bad("The portfolio is required.")).Select(i => i!.AsObject()).ToList();
            foreach (var i in items)
            {
                if (string.IsNullOrWhiteSpace((string)i["productId"])) throw Fail.Bad("Each item needs a product id.");
                if ((int?)i["paperProductTypeId"] is not (1 or 2)) throw Fail.Bad($"Item {i["productId"]} has no paper product type.");
                if ((int?)i["status"] is { } s && (s < -1 || s > 4)) throw Fail.Bad($"Item {i["productId"]} has an unknown status {s}.");
            }
            v["paperPortfolio"] = new JsonArray(items.Where(i => (int?)i["status"] != -1)
                .Select(i => (JsonNode)Store.Pick(i, [.. BaseFields, "shippedOn", "onBoardTime", "status", "isCancelled"])).ToArray());
            return null;
        }, body: true);
        app.Op("GetVesselPaperPortfolio", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return Items(v).Where(i => (bool?)i["isCancelled"] != true).Select(i =>
            {
                var r = Store.Pick(i, BaseFields);
                var applied = Corrections(c.Db, v, i).Where(x => x.Applied != null).OrderBy(x => (Week(x), x.Number)).LastOrDefault();
                r["isUpToDate"] = Corrections(c.Db, v, i).All(x => x.Applied != null || x.Cancelled);
                if (applied != null)
                {
                    (r["lastCorrectionAppliedDate"], r["lastAppliedCorrectionYear"], r["lastAppliedCorrectionNumber"], r["lastAppliedCorrectionWeek"]) =
                        (applied.Applied, Week(applied).Year, applied.Number, Week(applied).Week);
                }
                return r;
            }).ToList();
        });
        app.Op("GetPaperProductCorrectionsForVessel", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var types = (c.Body as JsonArray)?.Select(t => (int)t).ToHashSet();
            var notApplied = c.Bool("isNotAppliedOnly") == true;
            return Items(v).Where(i => types == null || types.Contains((int)i["paperProductTypeId"])).Select(i => new JsonObject
            {
                ["name"] = (string)i["productId"], ["editionDate"] = (string)i["editionDate"], ["productType"] = (int?)i["paperProductTypeId"],
                // Newest first, as the tree lists them (the single product's list comes oldest first).
                ["correctionInfo"] = new JsonArray(Corrections(c.Db, v, i).Where(x => !notApplied || x.Applied == null).Select(x => (JsonNode)Info(x)).Reverse().ToArray()),
            }).Where(p => !notApplied || p["correctionInfo"]!.AsArray().Count > 0).ToList();
        }, body: true);
        app.Op("GetPaperProductCorrections", c =>
        {
            var (v, item) = Item(c);
            return Corrections(c.Db, v, item).Select(Info).ToList();
        });
        app.Op("GetPaperProductCorrectionFiles", c =>
        {
            var (v, item) = Item(c);
            var x = Correction(c, v, item, c.Int("number"));
            return (x.Correction["pages"]?.AsArray() ?? [JsonValue.Create("Correction")]).Select(page => new JsonObject
            {
                ["pageType"] = (string)page,
                ["data"] = Convert.ToBase64String(Files.Pdf($"NtM {x.Number}/{x.Year} - {page}", [$"{(string)x.Correction["type"]} for {item["productId"]}", (string)x.Correction["text"] ?? ""])),
            }).ToList();
        });
        app.Op("SetPaperCorrectionState", c =>
        {
            var (v, item) = Item(c);
            var x = Correction(c, v, item, c.Int("nmNumber"));
            var state = v["appliedCorrections"] as JsonObject ?? (JsonObject)(v["appliedCorrections"] = new JsonObject());
            if ((bool?)c.Body == true) state[x.Key] = Store.Iso(DateTime.UtcNow);
            else state.Remove(x.Key);
            return null;
        }, body: true);

        app.Op("GetVesselPaperProductPortfolioReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var type = c.Int("paperProductTypeId");
            return Pdf($"Paper {(type == 1 ? "chart" : "publication")} portfolio of {v["name"]}", Items(v).Where(i => (int)i["paperProductTypeId"] == type)
                .Select(i => $"{i["productId"]}  edition {i["editionDate"]}  status {i["status"]}{((bool?)i["isCancelled"] == true ? " cancelled" : "")}"));
        });
        app.Op("GetVesselPaperProductCorrectionReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var (type, year, week) = (c.Int("paperProductTypeId"), c.IntN("year"), c.IntN("week"));
            return Pdf($"Corrections for {v["name"]}", Items(v).Where(i => (int)i["paperProductTypeId"] == type).SelectMany(i => Corrections(c.Db, v, i)
                .Where(x => (year == null || (int)x.Correction["publicationYear"] == year) && (week == null || (int)x.Correction["publicationWeekNumber"] == week))
                .Select(x => $"{i["productId"]}  NtM {x.Number}/{x.Year}  {x.Correction["type"]}  {(x.Applied == null ? "not applied" : "applied " + x.Applied)}")));
        });
        app.Op("GetVesselPaperChartTPInForceCorrectionReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return Pdf($"T&P notices in force for {v["name"]}", Items(v).Where(i => (int)i["paperProductTypeId"] == 1).SelectMany(i => Corrections(c.Db, v, i)
                .Where(x => !x.Cancelled && (string)x.Correction["type"] is "Temporary" or "Preliminary" or "TemporaryOrPreliminary")
                .Select(x => $"{i["productId"]}  ({x.Correction["type"]}) NtM {x.Number}/{x.Year}")));
        });
        app.Op("GetVesselWeeklyNtMReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var (year, week) = (c.Int("year"), c.Int("week"));
            return Pdf($"Notices to Mariners week {week}/{year} for {v["name"]}", Items(v).SelectMany(i => Corrections(c.Db, v, i)
                .Where(x => (int)x.Correction["publicationYear"] == year && (int)x.Correction["publicationWeekNumber"] == week)
                .Select(x => $"{i["productId"]}  NtM {x.Number}/{x.Year}  {x.Correction["type"]}")));
        });
    }

    static FileReply Pdf(string title, IEnumerable<string> lines) => new(Files.Pdf(title, lines.DefaultIfEmpty("Nothing to report.").ToList()), "application/pdf");

    static IEnumerable<JsonObject> Items(JsonObject v) => (v["paperPortfolio"]?.AsArray() ?? []).Select(i => i!.AsObject());

    record Corr(JsonObject Correction, int Year, int Number, string Key, string Applied, bool Cancelled);

    /// <summary>The seed's corrections of the item published from its initial correction week on, with their state on the vessel.</summary>
    static List<Corr> Corrections(Store db, JsonObject v, JsonObject item) => db.All("paperCorrections")
        .Where(x => (int)x["paperProductTypeId"] == (int)item["paperProductTypeId"] && (string)x["productId"] == (string)item["productId"])
        .Where(x => ((int)x["publicationYear"], (int)x["publicationWeekNumber"]).CompareTo(((int?)item["initialCorrectionYear"] ?? 0, (int?)item["initialCorrectionWeek"] ?? 0)) >= 0)
        .Select(x =>
        {
            var key = string.Join(":", item["paperProductTypeId"], item["productId"], x["year"], x["nmNumber"]);
            return new Corr(x, (int)x["year"], (int)x["nmNumber"], key, (string)v["appliedCorrections"]?[key], (bool?)x["isCancelled"] == true);
        }).OrderBy(x => (x.Year, x.Number)).ToList();

    static JsonObject Info(Corr x) => new()
    {
        ["nmNumber"] = x.Number, ["year"] = x.Year, ["publicationWeekNumber"] = (int)x.Correction["publicationWeekNumber"],
        ["publicationYear"] = (int)x.Correction["publicationYear"], ["type"] = (string)x.Correction["type"], ["isCancelled"] = x.Cancelled, ["dateApplied"] = x.Applied,
    };

    /// <summary>The portfolio item the query names (type, product, edition).</summary>
    static (JsonObject Vessel, JsonObject Item) Item(Call c)
    {
        var v = c.Db.Vessel(c, c.Int("vesselId"));
        var (type, product, edition) = (c.Int("paperProductTypeId"), c.Str("productId"), c.Date("editionDate"));
        var item = Items(v).FirstOrDefault(i => (int)i["paperProductTypeId"] == type && (string)i["productId"] == product
            && (edition == null || Store.ParseDate((string)i["editionDate"]).Date == edition.Value.Date)) ?? throw Fail.NotFound($"paper product {product}");
        return (v, item);
    }

    /// <summary>The week the correction was published in: the last applied one is the latest by week.</summary>
    static (int Year, int Week) Week(Corr x) => ((int)x.Correction["publicationYear"], (int)x.Correction["publicationWeekNumber"]);

    /// <summary>A chart's correction by its year and notice number, a publication's by its year and week.</summary>
    static Corr Correction(Call c, JsonObject v, JsonObject item, int number)
    {
        var year = c.Int("year");
        var isPublication = (int)item["paperProductTypeId"] == 2;
        return Corrections(c.Db, v, item).FirstOrDefault(x => x.Year == year && (isPublication ? Week(x).Week : x.Number) == number)
            ?? throw Fail.NotFound($"correction {number}/{year}");
    }
}
