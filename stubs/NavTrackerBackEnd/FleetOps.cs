// Stand-in for the NavTracker back end: the fleet. Vessels and their details, positions and tracks,
// favourites, permissions, speed ranges, operational areas, AIS targets, track gaps, images and
// vessel settings.
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class FleetOps
{
    static readonly TimeSpan MaxGap = TimeSpan.FromHours(6);

    public static void Map(WebApplication app)
    {
        app.Op("GetFleet", c =>
        {
            var customers = c.IntN("customerId") is { } id ? c.Db.CustomerAndChildren(id).ToHashSet() : null;
            var status = c.Q("vesselStatus");
            return c.Db.VisibleVessels(c.User)
                .Where(v => (customers == null || customers.Contains((int)v["customerId"])) && (status == null || (string)v["status"] == status))
                .Select(Base).ToList();
        });

        app.Op("GetLatestPositionsForVessels", c =>
        {
            var ids = (c.Body?["vesselIds"] as JsonArray)?.Select(i => (int)i).ToHashSet();
            var now = DateTime.UtcNow;
            return c.Db.VisibleVessels(c.User).Where(v => ids == null || ids.Contains((int)v["id"]))
                .Select(v => new JsonObject { ["vesselId"] = (int)v["id"], ["position"] = Track(c.Db, v, now.AddDays(-1), now).Last()!.DeepClone() }).ToList();
        }, body: true);

        app.Op("GetVesselDetails", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var r = Base(v);
            foreach (var n in new[] { "email", "erpData", "features" }) r[n] = Store.Copy(v[n]);
            return r;
        });

        app.Op("GetVesselSubscriptions", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return (v["subscriptions"]?.AsArray() ?? []).Select(s => new JsonObject { ["name"] = (string)s, ["from"] = (string)v["startDate"] }).ToList();
        });

        app.Op("GetVesselTrack", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            return Track(c.Db, v, c.DateOr("from", to.AddDays(-1)), to);
        });

        app.Op("GetVesselLatestDestination", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var at = c.DateOr("timestamp", DateTime.UtcNow);
            if (at > DateTime.UtcNow) at = DateTime.UtcNow;
            var voyage = new Voyage(v["voyage"]!.AsObject());
            var p = voyage.At(at);
            return new JsonObject { ["eta"] = Store.Iso(at.AddHours(p.HoursLeft)), ["description"] = voyage.Destination(p.Outbound), ["timeStamp"] = Store.Iso(at) };
        });

        app.Op("GetFavoriteVesselIds", c => (c.User["favorites"]?.AsArray() ?? []).Select(i => (int)i).ToList());
        app.Op("GetFavoriteStateForVessel", c =>
        {
            var id = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            return (c.User["favorites"]?.AsArray() ?? []).Any(i => (int)i == id);
        });
        app.Op("SetFavoriteStateForVessel", c =>
        {
            var id = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            var favorites = c.User["favorites"] as JsonArray ?? (JsonArray)(c.User["favorites"] = new JsonArray());
            foreach (var f in favorites.Where(i => (int)i == id).ToList()) favorites.Remove(f);
            if ((bool?)c.Body == true) favorites.Add(id);
            return null;
        }, body: true);

        app.Op("GetPermissionsOnVessel", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var permissions = c.Db.PermissionsOnVessel(c.User, v);
            permissions.Remove("CanAccess");
            permissions.Remove("CanViewFinanceInfo");
            if (permissions.Contains("CanApproveSSA") && c.Db.All("orders").Any(o => (int)o["vesselId"] == (int)v["id"] && (string)o["state"] == "Pending"))
                permissions.Add("HavePendingApprovalOrders");
            return permissions.Order().ToList();
        });

        app.Op("GetSpeedRangeInfoByVessel", c => SpeedRange(c.Db.Vessel(c, c.Int("vesselId"))));
        app.Op("GetSpeedRangeInfosForVessels", c =>
        {
            var ids = (c.Body?["vesselIds"] as JsonArray)?.Select(i => (int)i).ToHashSet();
            var active = (bool?)c.Body?["isActive"];
            return c.Db.VisibleVessels(c.User).Where(v => ids == null || ids.Contains((int)v["id"])).Select(SpeedRange)
                .Where(s => active == null || (bool?)s["isActive"] == active).ToList();
        }, body: true);
        app.Op("SetSpeedRangeInfoForVessel", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var items = c.Body?["speedRangeItems"] as JsonArray ?? throw Fail.Bad("Speed ranges are required.");
            var starts = items.Select(i => (double?)i["rangeStart"] ?? throw Fail.Bad("Each range needs a start.")).ToList();
            if (starts.Zip(starts.Skip(1)).Any(p => p.Second <= p.First)) throw Fail.Bad("Range starts must increase.");
            v["speedRange"] = new JsonObject { ["isActive"] = (bool?)c.Body["isActive"] ?? true, ["speedRangeItems"] = items.DeepClone() };
            return null;
        }, body: true);

        app.Op("GetVesselOperationalArea", c => (string)c.Db.Vessel(c, c.Int("vesselId"))["operationalArea"] ?? "");
        app.Op("UpdateVesselOperationalArea", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            if (!HasFeature(v, "OpArea")) throw Fail.Bad("The vessel has no operational area.");
            c.Db.Require(c, v, "CanEditOpArea");
            var changed = (string)v["operationalArea"] != (string)c.Body;
            v["operationalArea"] = (string)c.Body ?? "";
            return new JsonObject { ["result"] = !HasFeature(v, "NavBox") ? "Set" : changed ? "SetAutoNavBox" : "SetAutoNavBoxNoChanges" };
        }, body: true);

        app.Op("GetAllTargets", c =>
        {
            // The overview: the vessels whose AIS sees the targets are the sources, listed with them.
            var sources = c.Db.VisibleVessels(c.User).Where(v => HasFeature(v, "AisData")).ToList();
            var to = DateTime.UtcNow;
            return sources.Select(v => Source(c.Db, v, to)).Concat(sources.SelectMany(v => Targets(c.Db, v, to.AddHours(-6), to))).ToList();
        });
        app.Op("GetAllTargetsByVessel", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            return Targets(c.Db, v, c.DateOr("from", to.AddHours(-6)), to).ToList();
        });
        app.Op("GetTargetTrack", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var mmsi = c.Int("mmsi");
            var target = c.Db.All("aisTargets").FirstOrDefault(t => (int)t["mmsi"] == mmsi && (int)t["nearVesselId"] == (int)v["id"]) ?? throw Fail.NotFound($"target {mmsi}");
            var to = c.DateOr("to", DateTime.UtcNow);
            var voyage = new Voyage(target["voyage"]!.AsObject());
            return voyage.Times(c.DateOr("from", to.AddHours(-6)), to, []).Select(t => Voyage.Point(voyage, t, 2)).ToList();
        });

        app.Op("GetTooLongTracksInfo", c =>
        {
            var to = DateTime.UtcNow;
            var vessels = c.Db.VisibleVessels(c.User).Select(v =>
            {
                var times = Track(c.Db, v, to.AddDays(-7), to).Select(p => Store.ParseDate((string)p!["timeStamp"])).ToList();
                var legs = times.Zip(times.Skip(1)).Where(p => p.Second - p.First > MaxGap)
                    .Select(p => (JsonNode)new JsonObject { ["startTimestamp"] = Store.Iso(p.First), ["endTimestamp"] = Store.Iso(p.Second) }).ToArray();
                return new JsonObject { ["vesselId"] = (int)v["id"], ["vesselName"] = (string)v["name"], ["trackLegs"] = new JsonArray(legs) };
            }).Where(v => v["trackLegs"]!.AsArray().Count > 0);
            return new JsonObject { ["tooLongTrackLegInfoViewModels"] = new JsonArray(vessels.ToArray()), ["maxGapTimeSpan"] = MaxGap.ToString("c") };
        });
        app.Op("AddDummyPoints", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            c.Db.RequireAdmin(c);
            var dummies = v["dummyPoints"] as JsonArray ?? (JsonArray)(v["dummyPoints"] = new JsonArray());
            foreach (var leg in c.Body as JsonArray ?? throw Fail.Bad("Track legs are required."))
            {
                var (start, end) = (Store.ParseDate((string)leg!["startTimestamp"]), Store.ParseDate((string)leg["endTimestamp"]));
                foreach (var p in leg["points"]?.AsArray() ?? [])
                {
                    var t = Store.ParseDate((string)p!["timeStamp"] ?? throw Fail.Bad("Each point needs a time stamp."));
                    if (t <= start || t >= end) throw Fail.Bad($"The point at {Store.Iso(t)} is outside its track leg.");
                    var point = p.DeepClone().AsObject();
                    point["timeStamp"] = Store.Iso(t);
                    point["isDummy"] = true;
                    dummies.Add(point);
                }
            }
            return null;
        }, body: true);

        app.Op("GetVesselAdditionalInfo", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return new JsonObject
            {
                ["previewImageBytes"] = Convert.ToBase64String(Image(v)),
                ["crewPicturesInfo"] = Store.Copy(v["crewPictures"]) ?? new JsonArray(),
                ["navTvConfiguration"] = Store.Copy(v["navTvConfiguration"]),
                ["isNavTvConfigurationAvailable"] = HasFeature(v, "NavBox"),
            };
        });
        app.Op("GetVesselImage", c => new FileReply(Image(c.Db.Vessel(c, c.Int("vesselId"))), "image/png"));
        app.Op("SetVesselImage", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            v["image"] = Convert.ToBase64String(Convert.FromBase64String((string)c.Body ?? throw Fail.Bad("The image is required.")));
            return null;
        }, body: true);
        app.Op("AddCrewPictureInfo", c =>
        {
            var pictures = CrewPictures(c.Db.Vessel(c, c.Int("vesselId")));
            var picture = Store.Pick(c.Body?.AsObject() ?? throw Fail.Bad("The picture is required."), "title", "uriPath");
            picture["id"] = pictures.Select(p => (int)p!["id"]).DefaultIfEmpty(0).Max() + 1;
            pictures.Add(picture);
            return null;
        }, body: true);
        app.Op("UpdateCrewPictureInfo", c =>
        {
            var picture = CrewPicture(c);
            foreach (var n in new[] { "title", "uriPath" }) if (c.Body?[n] != null) picture[n] = Store.Copy(c.Body[n]);
            return null;
        }, body: true);
        app.Op("DeleteVesselCrewImage", c =>
        {
            var picture = CrewPicture(c);
            ((JsonArray)picture.Parent!).Remove(picture);
            return null;
        });
        app.Op("SetNavTvConfigurationForVessel", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            if (!HasFeature(v, "NavBox")) throw Fail.Bad("NavTV needs a NavBox on board.");
            v["navTvConfiguration"] = Store.Pick(c.Body?.AsObject() ?? [], "isShowActivePassagePlan", "additionalTextFieldTitle", "additionalTextFieldContent");
            return null;
        }, body: true);
    }

    public static bool HasFeature(JsonObject v, string feature) => v["features"]?.AsArray().Any(f => (string)f == feature) == true;

    public static JsonObject Base(JsonObject v) => Store.Pick(v, "id", "imo", "name", "customerId", "status", "startDate");

    static JsonObject SpeedRange(JsonObject v)
    {
        var r = v["speedRange"]?.DeepClone().AsObject() ?? new JsonObject { ["isActive"] = false, ["speedRangeItems"] = new JsonArray() };
        r["vesselId"] = (int)v["id"];
        return r;
    }

    /// <summary>The vessel's reported track from <paramref name="from"/> to <paramref name="to"/>,
    /// with the dummy points added to it; never empty.</summary>
    public static JsonArray Track(Store db, JsonObject v, DateTime from, DateTime to)
    {
        var voyage = new Voyage(v["voyage"]!.AsObject());
        var gaps = (v["voyage"]!["gapsHoursAgo"]?.AsArray() ?? []).Select(g => (db.Started.AddHours(-(double)g![0]), db.Started.AddHours(-(double)g[1])));
        var points = voyage.Times(from, to, gaps).Select(t => Voyage.Point(voyage, t)).Cast<JsonNode>()
            .Concat((v["dummyPoints"]?.AsArray() ?? []).Where(p => Store.ParseDate((string)p!["timeStamp"]) is var t && t >= from && t <= to).Select(p => p!.DeepClone()))
            .OrderBy(p => Store.ParseDate((string)p["timeStamp"]));
        return new JsonArray(points.ToArray());
    }

    static IEnumerable<JsonObject> Targets(Store db, JsonObject v, DateTime from, DateTime to) =>
        HasFeature(v, "AisData")
            ? db.All("aisTargets").Where(t => (int)t["nearVesselId"] == (int)v["id"]).Select(t =>
            {
                var voyage = new Voyage(t["voyage"]!.AsObject());
                var last = voyage.Times(from, to, []).Last();
                return new JsonObject
                {
                    ["mmsi"] = (int)t["mmsi"], ["name"] = (string)t["name"], ["destination"] = voyage.Destination(voyage.At(last).Outbound),
                    ["eta"] = Store.Iso(last.AddHours(voyage.At(last).HoursLeft)), ["lastPosition"] = Voyage.Point(voyage, last, 2), ["isAisSource"] = false,
                };
            })
            : [];

    /// <summary>A vessel as the source of AIS targets: its last reported position and its destination.</summary>
    static JsonObject Source(Store db, JsonObject v, DateTime to)
    {
        var voyage = new Voyage(v["voyage"]!.AsObject());
        var last = Track(db, v, to.AddDays(-1), to).Last()!;
        var time = Store.ParseDate((string)last["timeStamp"]);
        var at = voyage.At(time);
        return new JsonObject
        {
            ["name"] = (string)v["name"], ["destination"] = voyage.Destination(at.Outbound), ["eta"] = Store.Iso(time.AddHours(at.HoursLeft)),
            ["lastPosition"] = last.DeepClone(), ["isAisSource"] = true,
        };
    }

    static byte[] Image(JsonObject v) => v["image"] is { } image ? Convert.FromBase64String((string)image) : Files.Png(64, 40, 0x1E5AA0 + (int)v["id"] % 7 * 0x101010);

    static JsonArray CrewPictures(JsonObject v) => v["crewPictures"] as JsonArray ?? (JsonArray)(v["crewPictures"] = new JsonArray());

    static JsonObject CrewPicture(Call c)
    {
        var id = c.Int("pictureId");
        return CrewPictures(c.Db.Vessel(c, c.Int("vesselId"))).FirstOrDefault(p => (int)p!["id"] == id)?.AsObject() ?? throw Fail.NotFound($"picture {id}");
    }
}
