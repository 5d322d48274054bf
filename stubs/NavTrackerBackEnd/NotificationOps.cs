// Stand-in for the NavTracker back end: notifications. Services (orders, news) with their action
// types, the user's notification settings, the latest actions since a time, acknowledgement. News
// items come from the seed (their text in RTF, as the program shows it); order events are made
// when orders wait for approval or are processed. Times keep the fraction of the second, so an
// update from the last answer's timestamp misses no event of the same second.
using System.Text;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class NotificationOps
{
    const int Orders = 0, News = 16;
    const int NewsType = 32, PendingApproval = 48, OrderProcessed = 64;
    static readonly Dictionary<int, string> ServiceNames = new() { [Orders] = "Orders", [News] = "News and notices" };
    static readonly Dictionary<int, string> TypeNames = new() { [NewsType] = "News", [PendingApproval] = "Pending approval", [OrderProcessed] = "Order processed" };
    static readonly Dictionary<int, int[]> ServiceTypes = new() { [Orders] = [PendingApproval, OrderProcessed], [News] = [NewsType] };

    public static void Map(WebApplication app)
    {
        app.Op("GetAvailableNotificationServicesInfo", c => Available(c).Select(s => Service(s, ServiceTypes[s])).ToList());
        app.Op("GetNotificationServicesAdditionalInfo", c => new JsonObject
        {
            ["servicesNames"] = new JsonObject(ServiceNames.Select(p => KeyValuePair.Create(p.Key.ToString(), (JsonNode)p.Value))),
            ["typesNames"] = new JsonObject(TypeNames.Select(p => KeyValuePair.Create(p.Key.ToString(), (JsonNode)p.Value))),
            ["readonlyServicesIds"] = new JsonArray(News),
        });
        app.Op("GetUserNotificationSettings", c => Settings(c).Select(p => Service(p.Key, p.Value)).ToList());
        app.Op("SetUserNotificationSettings", c =>
        {
            var available = Available(c).ToHashSet();
            var chosen = (c.Body as JsonArray ?? throw Fail.Bad("The settings are required.")).Where(s => available.Contains((int)s!["serviceId"]))
                .ToDictionary(s => (int)s!["serviceId"], s => (s!["notificationActionTypesInfo"]?.AsArray() ?? []).Select(t => (int)t!["actionTypeId"]).Where(ServiceTypes[(int)s["serviceId"]].Contains).ToArray());
            chosen[News] = ServiceTypes[News];
            c.User["notificationSettings"] = new JsonObject(chosen.Select(p => KeyValuePair.Create(p.Key.ToString(), (JsonNode)new JsonArray(p.Value.Select(t => (JsonNode)t).ToArray()))));
            return true;
        }, body: true);

        app.Op("GetLatestNotifications", c =>
        {
            var from = c.Date("from");
            var settings = Settings(c);
            var wanted = (c.Body as JsonArray)?.Select(s => (int)s!["serviceId"]).ToHashSet();
            var acknowledged = (c.User["acknowledged"]?.AsArray() ?? []).Select(a => (int)a).ToHashSet();
            var actions = c.Db.All("notifications")
                .Where(a => settings.TryGetValue((int)a["serviceId"], out var types) && types.Contains((int)a["actionTypeId"]) && (wanted == null || wanted.Contains((int)a["serviceId"])))
                .Where(a => Since(a, from) && For(c, a))
                .Select(a => Action(c.Db, a, acknowledged.Contains((int)a["id"]))).ToList();
            return new JsonObject
            {
                ["timestamp"] = Store.IsoExact(DateTime.UtcNow),
                ["notifications"] = new JsonArray(actions.GroupBy(a => (int)a["serviceId"]).Select(s => (JsonNode)new JsonObject
                {
                    ["serviceId"] = s.Key, ["name"] = ServiceNames[s.Key],
                    ["notificationActionTypesInfo"] = new JsonArray(s.GroupBy(a => (int)a["actionTypeId"]).Select(t => (JsonNode)new JsonObject
                        { ["actionTypeId"] = t.Key, ["name"] = TypeNames[t.Key], ["actions"] = new JsonArray(t.Select(a => (JsonNode)a).ToArray()) }).ToArray()),
                }).ToArray()),
            };
        }, body: true);
        app.Op("AcknowledgeNotifications", c =>
        {
            var ids = (c.Body as JsonArray ?? []).SelectMany(s => s!["notificationActionTypesInfo"]?.AsArray() ?? []).SelectMany(t => t!["actions"]?.AsArray() ?? []).Select(a => (int)a!["id"]);
            var acknowledged = c.User["acknowledged"] as JsonArray ?? (JsonArray)(c.User["acknowledged"] = new JsonArray());
            foreach (var id in ids.Except(acknowledged.Select(a => (int)a)).ToList()) acknowledged.Add(id);
            return null;
        }, body: true);
    }

    /// <summary>Records an order event: one waiting for approval, or one approved or rejected, which
    /// settles (cancels) the order's wait for approval.</summary>
    public static void OrderEvent(Store db, JsonObject order, int type)
    {
        var now = Store.IsoExact(DateTime.UtcNow);
        if (type != PendingApproval)
            foreach (var pending in db.All("notifications").Where(a => (int?)a["orderId"] == (int)order["id"] && (int)a["actionTypeId"] == PendingApproval && a["canceledTime"] == null))
                pending["canceledTime"] = now;
        db.Add("notifications", new JsonObject
        {
            ["serviceId"] = Orders, ["actionTypeId"] = type == PendingApproval ? PendingApproval : OrderProcessed, ["time"] = now,
            ["orderId"] = (int)order["id"], ["isPopUp"] = true,
        });
    }

    /// <summary>Whether an update from <paramref name="from"/> brings the action: one made since, or
    /// one cancelled since that an earlier update brought (so the program takes it away).</summary>
    static bool Since(JsonObject a, DateTime? from) => (string)a["canceledTime"] is { } canceled
        ? from != null && Store.ParseDate((string)a["time"]) <= from && Store.ParseDate(canceled) > from
        : from == null || Store.ParseDate((string)a["time"]) > from;

    static IEnumerable<int> Available(Call c) =>
        c.Db.VisibleVessels(c.User).Any(v => c.Db.PermissionsOnVessel(c.User, v).Overlaps(["CanOrderProducts", "CanApproveSSA"])) ? [Orders, News] : [News];

    static Dictionary<int, int[]> Settings(Call c)
    {
        var available = Available(c).ToHashSet();
        return c.User["notificationSettings"] is JsonObject stored
            ? stored.Where(p => available.Contains(int.Parse(p.Key))).ToDictionary(p => int.Parse(p.Key), p => p.Value!.AsArray().Select(t => (int)t).ToArray())
            : available.ToDictionary(s => s, s => ServiceTypes[s]);
    }

    static JsonObject Service(int id, IEnumerable<int> types) => new()
    {
        ["serviceId"] = id, ["name"] = ServiceNames[id],
        ["notificationActionTypesInfo"] = new JsonArray(types.Select(t => (JsonNode)new JsonObject { ["actionTypeId"] = t, ["name"] = TypeNames[t] }).ToArray()),
    };

    /// <summary>Whether the action concerns the caller: news everyone; an order event its orderer and the vessel's approvers.</summary>
    static bool For(Call c, JsonObject a)
    {
        if ((int)a["serviceId"] == News) return true;
        var order = c.Db.FindOrNull("orders", (int)a["orderId"]);
        if (order == null) return false;
        var v = c.Db.Find("vessels", (int)order["vesselId"]);
        return (int)a["actionTypeId"] == PendingApproval ? c.Db.PermissionsOnVessel(c.User, v).Contains("CanApproveSSA") : (int)order["userId"] == c.UserId;
    }

    static JsonObject Action(Store db, JsonObject a, bool acknowledged)
    {
        var id = (int)a["id"];
        var info = new JsonObject { ["id"] = id, ["isCanceled"] = a["canceledTime"] != null, ["isPopUp"] = (bool?)a["isPopUp"] ?? false, ["isAcknowledged"] = acknowledged };
        if ((int)a["serviceId"] == News)
        {
            info["type"] = "NewsItemFullInfo";
            (info["title"], info["shortDescription"]) = ((string)a["title"], (string)a["shortDescription"]);
            info["content"] = Convert.ToBase64String(Encoding.UTF8.GetBytes((string)a["content"] ?? ""));
        }
        else
        {
            var order = db.Find("orders", (int)a["orderId"]);
            var v = db.Find("vessels", (int)order["vesselId"]);
            var user = db.FindOrNull("users", (int)order["userId"]);
            info["type"] = "OrderEventFullInfo";
            (info["vesselId"], info["vesselName"], info["orderId"], info["orderCreationDate"]) = ((int)v["id"], (string)v["name"], (int)order["id"], (string)order["creationDate"]);
            (info["userName"], info["userEmail"]) = ((string)user?["fullName"], (string)user?["eMail"]);
        }
        return new JsonObject { ["id"] = id, ["serviceId"] = (int)a["serviceId"], ["actionTypeId"] = (int)a["actionTypeId"], ["isAcknowledged"] = acknowledged, ["time"] = (string)a["time"], ["info"] = info };
    }
}
