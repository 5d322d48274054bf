// Stand-in for the NavTracker back end: accounts. Sign-in (token, refresh, impersonation), user
// details and management, passwords, customers and permissions, customer logos, client logging.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class AccountOps
{
    public static void Map(WebApplication app)
    {
        app.Op("GetToken", c =>
        {
            var refresh = (string)c.Body?["refreshToken"];
            var user = refresh != null
                ? c.Db.UseRefreshToken(refresh)
                : c.Db.UserByName((string)c.Body?["userName"]) is { } u && (string)u["password"] == (string)c.Body?["password"] ? u : null;
            return user == null ? throw new Fail(401, "") : c.Db.IssueToken(user, true);
        }, body: true, anonymous: true);

        app.Op("GetTokenForUser", c =>
        {
            c.Db.RequireAdmin(c);
            return c.Db.IssueToken(c.Db.Find("users", c.Int("userId")), false);
        });

        app.Op("GetUserDetails", c => Details(c, ManagedUser(c, c.Int("userId"), allowSelf: true)));

        app.Op("GetUsers", c => ManagedUsers(c).Select(u => Base(c.Db, u)).ToList());

        app.Op("CreateUser", c =>
        {
            var customerId = (int?)c.Body?["customerId"] ?? throw Fail.Bad("A customer is required.");
            CheckManages(c, customerId);
            var eMail = ((string)c.Body["eMail"])?.Trim();
            if (string.IsNullOrEmpty(eMail) || !eMail.Contains('@')) throw Fail.Bad("A valid e-mail address is required.");
            if (c.Db.UserByName(eMail) != null) throw Fail.Bad($"A user with the e-mail {eMail} already exists.");
            var password = NewPassword();
            var user = c.Db.Add("users", new JsonObject
            {
                ["eMail"] = eMail, ["password"] = password, ["fullName"] = (string)c.Body["fullName"] ?? eMail, ["customerId"] = customerId,
                ["flags"] = new JsonObject(), ["subscriptionsInfo"] = new JsonArray(), ["favorites"] = new JsonArray(),
                ["customerPermissions"] = new JsonArray(new JsonObject { ["customerId"] = customerId, ["permissions"] = new JsonArray("CanAccess") }),
            });
            Mail(c.Db, eMail, "Your NavTracker account", $"User name: {eMail}\nPassword: {password}");
            return (int)user["id"];
        }, body: true);

        app.Op("UpdateUser", c =>
        {
            var user = ManagedUser(c, c.Int("userId"), allowSelf: false);
            if (c.Body?["customerId"] is { } customerId)
            {
                CheckManages(c, (int)customerId);
                user["customerId"] = (int)customerId;
            }
            if ((string)c.Body?["eMail"] is { Length: > 0 } eMail)
            {
                if (c.Db.UserByName(eMail) is { } other && other != user) throw Fail.Bad($"A user with the e-mail {eMail} already exists.");
                user["eMail"] = eMail.Trim();
            }
            if ((string)c.Body?["fullName"] is { Length: > 0 } fullName) user["fullName"] = fullName;
            if (c.Body?["customerPermissions"] is JsonArray permissions)
            {
                // The editor sets the rows of the customers it manages; the user's rights on others stay as they were.
                user["customerPermissions"] = new JsonArray(user["customerPermissions"]!.AsArray().Where(p => !Manages(c, (int)p!["customerId"])).Select(p => p!.DeepClone())
                    .Concat(permissions.Where(p => Manages(c, (int)p!["customerId"])).Select(p => (JsonNode)Store.Pick(p!.AsObject(), "customerId", "permissions", "vesselPermissions", "canEditUsers"))).ToArray());
                // The user's right to manage users is the one the Users column grants on any customer.
                (user["flags"] ??= new JsonObject())["CanEditUser"] = user["customerPermissions"]!.AsArray().Any(p => (bool?)p!["canEditUsers"] == true);
            }
            return null;
        }, body: true);

        app.Op("DeleteUser", c =>
        {
            var user = ManagedUser(c, c.Int("userId"), allowSelf: false);
            c.Db.List("users").Remove(user);
            return null;
        });

        app.Op("ChangeUserPassword", c =>
        {
            var user = ManagedUser(c, c.Int("userId"), allowSelf: true);
            if ((int)user["id"] == c.UserId && (string)c.Body?["oldPassword"] != (string)user["password"]) throw Fail.Bad("The old password is wrong.");
            var newPassword = (string)c.Body?["newPassword"];
            if (string.IsNullOrEmpty(newPassword) || newPassword.Length < 6) throw Fail.Bad("The new password must have at least 6 characters.");
            user["password"] = newPassword;
            return null;
        }, body: true);

        app.Op("ForgotPassword", c =>
        {
            var user = c.Db.UserByName(c.Str("userName")) ?? throw Fail.Bad("There is no user with this name.");
            var password = NewPassword();
            user["password"] = password;
            Mail(c.Db, (string)user["eMail"], "Your new NavTracker password", $"Password: {password}");
            return null;
        }, anonymous: true);

        app.Op("GetCustomers", c => c.Db.All("customers")
            .Where(k => c.Db.PermissionsOn(c.User, (int)k["id"]).Contains("CanAccess") || (int)k["id"] == (int)c.User["customerId"]
                || c.Db.VisibleVessels(c.User).Any(v => (int)v["customerId"] == (int)k["id"]))
            .Select(k => k.DeepClone()).ToList());

        // The editor sees every customer that it manages, and those only, with all of its vessels, ticked where the user has
        // rights; the user reading his own rights sees them all.
        app.Op("GetUserCustomerPermissions", c =>
        {
            var user = ManagedUser(c, c.Int("userId"), allowSelf: true);
            return CustomerPermissions(c.Db, user, k => Manages(c, (int)k["id"]), onlyShown: user != c.User);
        });

        app.Op("GetUserPermissionsOnFleet", c => new JsonObject
        {
            ["permissions"] = new JsonObject
            {
                ["CanViewFinanceInfo"] = new JsonArray(c.Db.VisibleVessels(c.User)
                    .Where(v => c.Db.PermissionsOnVessel(c.User, v).Contains("CanViewFinanceInfo")).Select(v => (JsonNode)(int)v["id"]).ToArray()),
            },
        });

        app.Op("GetCustomerLogo", c =>
        {
            var customer = c.Db.Find("customers", c.Int("customerId"));
            var size = c.Bool("isMiniLogoRequested") == false ? 128 : 32;
            return new FileReply(Files.Png(size, size, 0x204060 + (int)customer["id"] * 0x1F3D5B % 0xFFFFFF), "image/png");
        });

        app.Op("LogData", c =>
        {
            var log = c.Db.List("clientLog");
            log.Add(c.Body?.DeepClone() ?? new JsonObject());
            if (log.Count > 1000) log.RemoveAt(0);
            return null;
        }, body: true, anonymous: true);
    }

    static string NewPassword() => Convert.ToHexString(RandomNumberGenerator.GetBytes(5)).ToLowerInvariant();

    public static void Mail(Store db, string to, string subject, string text) =>
        db.List("mails").Add(new JsonObject { ["to"] = to, ["subject"] = subject, ["body"] = text, ["sent"] = Store.Iso(DateTime.UtcNow) });

    static JsonObject Base(Store db, JsonObject u)
    {
        var r = Store.Pick(u, "id", "eMail", "fullName", "customerId");
        r["customerName"] = (string)db.FindOrNull("customers", (int)u["customerId"])?["name"];
        return r;
    }

    static JsonObject Details(Call c, JsonObject u)
    {
        var r = Base(c.Db, u);
        r["flags"] = Store.Copy(u["flags"]);
        r["subscriptionsInfo"] = Store.Copy(u["subscriptionsInfo"]);
        r["customerPermissions"] = CustomerPermissions(c.Db, u);
        return r;
    }

    /// <summary>What the user may do on each customer and vessel that they can reach (a customer
    /// granted only some of its vessels included), and on the customers <paramref name="shown"/>
    /// also where it is nothing, or on those only (<paramref name="onlyShown"/>); the right to
    /// manage its users is the user's own.</summary>
    static JsonArray CustomerPermissions(Store db, JsonObject u, Func<JsonObject, bool> shown = null, bool onlyShown = false) => new(db.All("customers")
        .Where(k => shown?.Invoke(k) == true || !onlyShown && (db.PermissionsOn(u, (int)k["id"]).Count > 0 || db.All("vessels").Any(v => (int)v["customerId"] == (int)k["id"] && db.PermissionsOnVessel(u, v).Count > 0)))
        .Select(k => (JsonNode)new JsonObject
        {
            ["customerId"] = (int)k["id"],
            ["customerName"] = (string)k["name"],
            ["canEditUsers"] = (bool?)u["flags"]?["IsAdmin"] == true || (bool?)db.Grant(u, (int)k["id"])?["canEditUsers"] == true,
            ["permissions"] = new JsonArray(db.PermissionsOn(u, (int)k["id"]).Select(p => (JsonNode)p).ToArray()),
            ["vesselPermissions"] = new JsonArray(db.All("vessels").Where(v => (int)v["customerId"] == (int)k["id"]).Select(v => (JsonNode)new JsonObject
            {
                ["vesselId"] = (int)v["id"], ["vesselName"] = (string)v["name"],
                ["permissions"] = new JsonArray(db.PermissionsOnVessel(u, v).Select(p => (JsonNode)p).ToArray()),
            }).ToArray()),
        }).ToArray());

    /// <summary>The users the caller manages: all for the admin; with CanEditUser, those of the
    /// caller's customer and of its sub-customers.</summary>
    static IEnumerable<JsonObject> ManagedUsers(Call c)
    {
        if (c.IsAdmin) return c.Db.All("users");
        if ((bool?)c.User["flags"]?["CanEditUser"] != true) throw Fail.Forbidden("You may not manage users.");
        var customers = c.Db.CustomerAndChildren((int)c.User["customerId"]).ToHashSet();
        return c.Db.All("users").Where(u => customers.Contains((int)u["customerId"]));
    }

    static JsonObject ManagedUser(Call c, int userId, bool allowSelf)
    {
        if (allowSelf && userId == c.UserId) return c.User;
        var user = c.Db.Find("users", userId);
        return ManagedUsers(c).Contains(user) ? user : throw Fail.Forbidden("You may not manage this user.");
    }

    static void CheckManages(Call c, int customerId)
    {
        c.Db.Find("customers", customerId);
        if (!Manages(c, customerId)) throw Fail.Forbidden("You may not manage users of this customer.");
    }

    static bool Manages(Call c, int customerId) =>
        c.IsAdmin || (bool?)c.User["flags"]?["CanEditUser"] == true && c.Db.CustomerAndChildren((int)c.User["customerId"]).Contains(customerId);
}
