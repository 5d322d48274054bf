// Stand-in for the NavTracker back end: user objects. Data layers, the objects drawn on them (WKT, or
// WKT in BZip2, as the program sends it) with their owners and the customers they are shared with.
using System.Text;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class ObjectOps
{
    const int LazyLoad = 0, Wkt = 1, LazyLoadAbove = 4096;

    public static void Map(WebApplication app)
    {
        app.Op("GetDataLayers", c => Store.Copy(c.Db.Data["dataLayers"]) ?? new JsonArray());
        app.Op("GetLayerDataObjects", c =>
        {
            var layerId = c.Int("layerId");
            return c.Db.All("dataObjects").Where(o => (layerId == 0 || (int)o["layerId"] == layerId) && CanSee(c, o)).Select(o => View(c, o, lazy: true)).ToList();
        });
        app.Op("GetLayerDataObject", c => View(c, Visible(c), lazy: false));
        app.Op("CreateLayerDataObject", c =>
        {
            var layer = Layer(c.Db, c.Int("layerId"));
            if ((bool?)layer["isEditable"] != true) throw Fail.Forbidden("Objects can not be added to this layer.");
            var o = c.Db.Add("dataObjects", Checked(c, new JsonObject { ["layerId"] = (int)layer["id"], ["ownerId"] = c.UserId, ["shares"] = new JsonArray() }));
            return View(c, o, lazy: false);
        }, body: true);
        app.Op("UpdateLayerDataObject", c =>
        {
            var o = Editable(c);
            if (c.Body?["layerId"] is { } layerId && (int)layerId != (int)o["layerId"] && (bool?)Layer(c.Db, (int)layerId)["isEditable"] != true) throw Fail.Forbidden("Objects can not be moved to this layer.");
            if (c.Body?["layerId"] != null) o["layerId"] = (int)c.Body["layerId"];
            return View(c, Checked(c, o), lazy: false);
        }, body: true);
        app.Op("DeleteLayerDataObject", c =>
        {
            var o = Editable(c);
            if ((int)o["ownerId"] != c.UserId && !c.IsAdmin) throw Fail.Forbidden("Only the owner may delete the object.");
            c.Db.List("dataObjects").Remove(o);
            return null;
        });
        app.Op("GetLayerDataObjectPermissions", c => new JsonObject
        {
            ["usersCustomersPermissions"] = new JsonObject
            {
                ["grantedPermissions"] = Store.Copy(Visible(c)["shares"]) ?? new JsonArray(), ["deletedPermissions"] = new JsonArray(),
            },
        });
        app.Op("UpdateLayerDataObjectPermissions", c =>
        {
            var o = Editable(c);
            if ((int)o["ownerId"] != c.UserId && !c.IsAdmin) throw Fail.Forbidden("Only the owner may share the object.");
            var shares = o["shares"] as JsonArray ?? (JsonArray)(o["shares"] = new JsonArray());
            var change = c.Body?["usersCustomersPermissions"] ?? throw Fail.Bad("The permissions are required.");
            var removed = (change["deletedPermissions"] as JsonArray ?? []).Concat(change["grantedPermissions"] as JsonArray ?? []).Select(p => (int)p!["id"]).ToHashSet();
            foreach (var s in shares.Where(s => removed.Contains((int)s!["id"])).ToList()) shares.Remove(s);
            foreach (var g in change["grantedPermissions"] as JsonArray ?? [])
            {
                c.Db.Find("customers", (int)g!["id"]);
                shares.Add(new JsonObject { ["id"] = (int)g["id"], ["isCanEdit"] = (bool?)g["isCanEdit"] ?? false });
            }
            return null;
        }, body: true);
    }

    static JsonObject Layer(Store db, int id) =>
        db.All("dataLayers").SelectMany(l => new[] { l }.Concat((l["subLayers"]?.AsArray() ?? []).Select(s => s!.AsObject()))).FirstOrDefault(l => (int)l["id"] == id)
        ?? throw Fail.NotFound($"layer {id}");

    /// <summary>The share that reaches the user: one for the user's customer or a parent of it.</summary>
    static JsonNode Share(Call c, JsonObject o)
    {
        var customers = new List<int>();
        for (int? id = (int)c.User["customerId"]; id != null; id = (int?)c.Db.FindOrNull("customers", id.Value)?["parentId"]) customers.Add(id.Value);
        return (o["shares"]?.AsArray() ?? []).FirstOrDefault(s => customers.Contains((int)s!["id"]));
    }

    static bool CanSee(Call c, JsonObject o) => c.IsAdmin || (int)o["ownerId"] == c.UserId || Share(c, o) != null;
    static bool CanEdit(Call c, JsonObject o) => c.IsAdmin || (int)o["ownerId"] == c.UserId || (bool?)Share(c, o)?["isCanEdit"] == true;

    static JsonObject Visible(Call c)
    {
        var o = c.Db.Find("dataObjects", c.Int("objectId"));
        return CanSee(c, o) ? o : throw Fail.Forbidden("This object is not shared with you.");
    }

    static JsonObject Editable(Call c)
    {
        var o = Visible(c);
        return CanEdit(c, o) ? o : throw Fail.Forbidden("You may not change this object.");
    }

    /// <summary>Copies the body's fields to the object: a name, and a WKT geometry of a kind the map draws.</summary>
    static JsonObject Checked(Call c, JsonObject o)
    {
        var name = ((string)c.Body?["name"])?.Trim();
        if (string.IsNullOrEmpty(name) && o["name"] == null) throw Fail.Bad("The object needs a name.");
        if (!string.IsNullOrEmpty(name)) o["name"] = name;
        if (c.Body?["description"] != null) o["description"] = (string)c.Body["description"];
        if (c.Body?["geographyInfo"] is JsonObject geography)
        {
            var format = (int?)geography["format"] ?? Wkt;
            var data = Convert.FromBase64String((string)geography["data"] ?? "");
            if (format == Wkt && !new[] { "POINT", "LINESTRING", "POLYGON", "MULTIPOINT", "MULTILINESTRING", "MULTIPOLYGON" }
                    .Any(k => Encoding.UTF8.GetString(data).TrimStart().StartsWith(k + " ", StringComparison.OrdinalIgnoreCase) || Encoding.UTF8.GetString(data).TrimStart().StartsWith(k + "(", StringComparison.OrdinalIgnoreCase)))
                throw Fail.Bad("The geometry is not WKT.");
            if (format is not (1 or 2)) throw Fail.Bad("The geometry format must be WKT or WKT in BZip2.");
            o["geographyInfo"] = new JsonObject { ["format"] = format, ["data"] = Convert.ToBase64String(data) };
        }
        if (o["geographyInfo"] == null) throw Fail.Bad("The object needs a geometry.");
        o["updateTime"] = Store.Iso(DateTime.UtcNow);
        return o;
    }

    /// <summary>The object as the user sees it; in lists, large geometries come as LazyLoad for GetLayerDataObject.</summary>
    static JsonObject View(Call c, JsonObject o, bool lazy)
    {
        var r = Store.Pick(o, "id", "layerId", "name", "description", "updateTime");
        r["isEditable"] = CanEdit(c, o);
        var geography = o["geographyInfo"]!.DeepClone().AsObject();
        if (lazy && ((string)geography["data"]).Length > LazyLoadAbove) geography = new JsonObject { ["format"] = LazyLoad };
        r["geographyInfo"] = geography;
        return r;
    }
}
